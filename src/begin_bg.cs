/*
 * Fills the title background with drifting squares: 30 at start, then one more every 1/6 second.
 * Each square is a new child with a random sprite, position and scale. It gets a small random push
 * with gravity off, so it drifts, and begin_bg_rect fades it and destroys it.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;

public class begin_bg : MonoBehaviour {

    public Sprite[] rectSprs;
	// Use this for initialization
	void Start () {
		for (int i=0; i<30; i++)
        {
            rectdelta();
        }

        InvokeRepeating("rectdelta", 0f, 1f / 6f);

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void rectdelta()
    {
        GameObject obj = new GameObject();

        SpriteRenderer sp = obj.AddComponent<SpriteRenderer>();
        sp.sprite = rectSprs[Random.Range(0, rectSprs.Length)];
        // Order -1 draws the square behind sprites left at the default order 0.
        sp.sortingOrder = -1;

		Rigidbody2D body = obj.AddComponent<Rigidbody2D>();
		body.gravityScale = 0;
		body.AddForce(new Vector2(Random.Range(-5f, 5f), Random.Range(-5f, 5f)));
        
        obj.AddComponent<begin_bg_rect>();

        float x = Random.Range(-5f, 5f);
        float y = Random.Range(-9f, 9f);
        obj.transform.position = new Vector3(x,y,0);

        float s = Random.Range(1,2f);
        obj.transform.localScale = new Vector3(s,s,1);

        obj.transform.SetParent(transform);
    }
}
