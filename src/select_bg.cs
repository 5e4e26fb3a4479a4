/*
 * Fills the background with falling squares. Start spawns 50 at random heights between -9 and 13;
 * then, after 0.1 seconds, a new one spawns at y 13 every half second. Each copy is a random
 * prefab with a uniform random scale from 0.5 to 2, sorting order -1 and a downward velocity of 1
 * unit per second.
 */
using UnityEngine;

public class select_bg : MonoBehaviour {
    public GameObject[] fallingRects;
    // Use this for initialization
    void Start () {
        for (int i = 0; i < 50; ++i)
        {
            createfalling(true);
        }
        InvokeRepeating("createfallingfall", 0.1f, 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	}

    void createfallingfall()
    {
        createfalling();
    }

    void createfalling(bool bInit = false)
    {
        int index = Random.Range(0, fallingRects.Length);
        GameObject go = fallingRects[index];
        GameObject iter = Instantiate(go);
        if (bInit)
            iter.transform.position = new Vector3(Random.Range(-5.4f, 5.5f), Random.Range(-9.0f, 13f), 0);
        else
            iter.transform.position = new Vector3(Random.Range(-5.4f, 5.5f), 13f, 0);
        float scale = Random.Range(0.5f, 2f);
        iter.transform.localScale = new Vector3(scale, scale, 0);
        iter.transform.SetParent(transform);
        iter.GetComponent<SpriteRenderer>().sortingOrder = -1;
        // The chosen prefab must carry a SpriteRenderer and a Rigidbody2D for these lookups to
        // succeed.
        iter.GetComponent<Rigidbody2D>().velocity = new Vector3(0, -1, 0);
    }
}
