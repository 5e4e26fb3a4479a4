using UnityEngine;

//选择场景 背景音乐
public class selectscene : MonoBehaviour {
    
    //声音
    public GameObject audioObj;
    /// <summary>
    /// Cached from audioObj in Start and used only here.
    /// </summary>
    audioSc audiosc;

	// Use this for initialization
	void Start () {
        audiosc = audioObj.GetComponent<audioSc>();

        // Track 1 plays only when music is on in the saved settings; otherwise nothing starts.
        if (tetris.data.musicOn)
        {
            audiosc.playmusic(1);
        }
	}
	
	// Update is called once per frame
	void Update () {        
	}
}
