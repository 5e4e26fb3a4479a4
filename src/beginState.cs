using UnityEngine;
using UnityEngine.UI;

public class beginState : MonoBehaviour {

    public enum eBEGINSTATE
    {
        BS_NORMAL,
        BS_SETTING,
        BS_RANK,
        BS_HELP
    }

    /// <summary>
    /// Static, so the title-screen state survives scene reloads.
    /// </summary>
    public static eBEGINSTATE state = eBEGINSTATE.BS_NORMAL;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
