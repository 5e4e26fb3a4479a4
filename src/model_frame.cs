/*
 * Lays a ring of 146 randomly chosen sprites around a border. Every second, starting after one
 * second, each sprite moves one slot further along the ring, so the pattern travels round the
 * frame. poss holds the fixed slot positions and rects the sprite objects, and rotateRect keeps
 * the two lists index-aligned.
 */
using UnityEngine;
using System.Collections.Generic;

public class model_frame : MonoBehaviour {
    public Sprite[] rectSprs;
    List<GameObject> rects;
    List<Vector3> poss;
    // Use this for initialization
    void Start()
    {
        poss = new List<Vector3>();
        rects = new List<GameObject>();

        for (int i = 0; i < 25; i++)
        {
            // Top edge: 25 slots from x -4.8 to 4.8 in steps of 0.4. The next loops run down the
            // right edge (48 slots, y 9.4 to -9.4), left along the bottom, then up the left side,
            // so slot order runs clockwise.
            poss.Add(new Vector3(-4.8f + i * 0.4f, 9.4f));
        }
        for (int i = 0; i < 48; i++)
        {
            poss.Add(new Vector3(5.2f, 9.4f - i * 0.4f));
        }
        for (int i = 0; i < 25; i++)
        {
            poss.Add(new Vector3(4.8f - i * 0.4f, -9.4f));
        }
        for (int i = 0; i < 48; i++)
        {
            poss.Add(new Vector3(-5.2f, -9.4f + i * 0.4f));
        }

        for (int i = 0; i < poss.Count; i++)
        {
            int index = Random.Range(0, rectSprs.Length);
            GameObject go = new GameObject();

            SpriteRenderer render = go.AddComponent<SpriteRenderer>();
            render.sprite = rectSprs[index];
            go.transform.SetParent(transform);
            go.transform.position = poss[i];
            rects.Add(go);
        }
        InvokeRepeating("rotateRect", 1f, 1f);
    }

    void rotateRect()
    {
        // Rotates the list right by one: the last object moves to slot 0 and each other object to
        // the next slot. Every object is then snapped to its new slot position.
        GameObject backGo = rects[rects.Count - 1];
        for (int i = rects.Count - 1; i > 0; --i)
        {
            rects[i] = rects[i - 1];
        }
        rects[0] = backGo;
        for (int i = 0; i < rects.Count; i++)
        {
            rects[i].transform.position = poss[i];
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
