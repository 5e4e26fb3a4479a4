/*
 * Turns its object 180 degrees about the world origin in Start when cube.property.direction is 1,
 * and retunes its particle playback speed in upLevelEvent.
 */
using UnityEngine;

public class model_fallingRect : MonoBehaviour {
    private cube cubeSc;
    // Use this for initialization
    void Start()
    {
        cubeSc = GameObject.Find("cube").GetComponent<cube>();
        if (cube.property.direction == 1)
            transform.RotateAround(Vector3.zero, new Vector3(0, 0, 1), 180f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void upLevelEvent()
    {
        cubeSc = GameObject.Find("cube").GetComponent<cube>();
        if (cubeSc != null)
        {
            ParticleSystem ps = gameObject.GetComponent<ParticleSystem>();
            // Example: time_fallspace_bak 0.5 gives 1 + 2 * 0.01 = 1.02, so smaller values play
            // the particles faster.
            ps.playbackSpeed = 1.0f + (1.0f / cubeSc.time_fallspace_bak) * 0.01f;
        }
    }

}
