/*
 * Keeps its game object alive across scene loads through DontDestroyOnLoad. The grid is 27 rows by
 * 16 columns, and posWidth and posHeight turn the 70-unit spacing into 0.7 world units.
 */
using UnityEngine;

public class scene_transition : MonoBehaviour {
    private const int space_width = 70;
    private const int space_height = 70;
    private const int num_row = 27;
    private const int num_col = 16;

    public Sprite[] rectsprs;
    private GameObject[,] matrix = new GameObject[num_row, num_col];
    private float posWidth = space_width * 0.01f;
    private float posHeight = space_height * 0.01f;

    // Use this for initialization
    void Start () {
        DontDestroyOnLoad(gameObject);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
