/*
 * Fills the previewItem children, in order, with the pieces queued in the cube component's
 * preObjs, each centred on its own centre cell.
 */
using UnityEngine;

public class preview : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public virtual void previewEvent()
    {
        GameObject cubeObj = GameObject.Find("cube");
        cube cubeSc = cubeObj.GetComponent<cube>();
        previewItem[] items = gameObject.GetComponentsInChildren<previewItem>();
        for (int i = 0; i < items.Length; i++)
        {
            // Stops at the shorter list; items beyond preObjs.Count keep whatever they showed
            // before.
            if (cubeSc.preObjs.Count <= i)
                break;
            items[i].set(cubeSc.preObjs[i], true);
        }
    }
}
