using UnityEngine;

public class removeAnim : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Animation event hooks. remove destroys the object, while inactive only hides it so it can be
    /// shown again.
    /// </summary>
    public void remove()
    {
        Destroy(gameObject);
    }

    public void inactive()
    {
        gameObject.SetActive(false);
    }
}
