/*
 * Spins its object about the world up axis by angle degrees every frame. levelUpEvent recomputes
 * angle from the current level's speed.
 */
using UnityEngine;

public class gameboy_rotatecube : MonoBehaviour
{
    float angle = 1.0f;

	void Start () {
		
	}

    public void levelUpEvent()
    {
        cube c = GameObject.Find("cube").GetComponent<cube>();
        levelclass.sLevelStruct lstruct = c.levelist[c.curLevel];
        // Example: speed 0.5 gives 1 + 2 * 0.01 = 1.02 degrees per frame.
        angle = 1f + 1f / lstruct.speed * 0.01f;
    }

	void Update () {
        transform.RotateAround(transform.position, new Vector3(0, 1), angle);
	}
}
