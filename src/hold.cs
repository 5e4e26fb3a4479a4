using UnityEngine;

public class hold : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void holdEvent() {
		// The cube component is looked up on the "cube" object each time this handler runs.
		cube cubescript = GameObject.Find("cube").GetComponent<cube>();

		previewItem prevItem = GetComponentInChildren<previewItem>();
		prevItem.set(cubescript.holdObj, true);
	}
}
