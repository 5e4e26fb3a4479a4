/*
 * Exposes three public hooks: one shows the preassigned shadow object, and two play sounds through
 * the audioSc taken from audioObj in Start, so the sound hooks need Start to have run.
 */
using UnityEngine;

public class model_start : MonoBehaviour
{
    public GameObject audioObj;
    private audioSc audiosc;

    public GameObject shadowObj;
    // Use this for initialization
    void Start()
    {
        audiosc = audioObj.GetComponent<audioSc>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void createShadow()
    {
        shadowObj.SetActive(true);
    }

    public void countSound()
    {
        audiosc.playbutton4();
    }

    public void goSound()
    {
        audiosc.playbutton5();
    }
}
