using UnityEngine;

public class rectanim : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Called from an animation event to remove the object once the animation ends.
    /// </summary>
    public void destroy()
    {
        Destroy(gameObject);
    }
}
