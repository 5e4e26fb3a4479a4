using UnityEngine;

public class animControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Destroys the whole object this is attached to.
    /// </summary>
    public void destroyAnim()
    {
        Destroy(gameObject);
    }
}
