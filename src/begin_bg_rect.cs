/*
 * Fades its sprite in and then out, growing it with the alpha, and destroys the object at the end.
 */
using UnityEngine;

public class begin_bg_rect : MonoBehaviour {

    float sumv;
    float sumdelta;
    float oriSc;

    void Start()
    {
        Color color = Color.white;
        color.a = 0;
        GetComponent<SpriteRenderer>().material.color = color;
        sumv = Random.Range(0.05f, 0.3f);
        oriSc = transform.localScale.x;
    }

    void Update()
    {
        sumdelta += Time.deltaTime;
        Color color = Color.white;
        // Alpha climbs at sumv per second up to 0.3 and is then mirrored as 0.6 minus itself. With
        // sumv 0.1 it peaks at 3 s and drops below -0.01 at about 6.1 s.
        float alpha = sumdelta * sumv;
        if (alpha > 0.3f)
            alpha = 0.6f - alpha;
        if (alpha < -0.01f)
            Destroy(gameObject);
        color.a = alpha;
        GetComponent<SpriteRenderer>().material.color = color;
        float scale = oriSc + alpha * 0.5f;
        transform.localScale = new Vector2(scale, scale);
    }
}
