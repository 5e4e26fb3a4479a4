using UnityEngine;

//网格方块背景
public class select_destroybg : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //碰撞
    void OnCollisionEnter(Collision info)
    {
        // Destroys anything that collides with or enters the trigger of this background.
        Destroy(info.gameObject);
    }
    /// <summary>
    /// Handles 2D physics contacts.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        Destroy(coll.gameObject);
    }

    //碰撞
    void OnTriggerEnter2D(Collider2D other)
    {
        // Handles 2D trigger overlaps.
        Destroy(other.gameObject);
    }
}
