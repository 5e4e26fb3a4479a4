/*
 * Plays sound effects and background music through two AudioSources that Start takes from musicObj
 * and opObj, so no play method may run before Start. Each effect method plays its clip as a
 * one-shot on the effects source, which lets effects overlap, and does nothing when that clip is
 * unassigned. The music methods act on the single music source. playmusic resumes whatever clip is
 * already assigned, and fademusic lowers the volume step by step until the source stops.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;

public class audioSc : MonoBehaviour {

    public GameObject musicObj;
    public GameObject opObj;

    AudioSource as_music;
    AudioSource as_op;

    //options
    public AudioClip ac_move;
    public AudioClip ac_down;
    public AudioClip ac_elim;
    public AudioClip ac_change;
    public AudioClip ac_levelup;
    public AudioClip ac_gameover;
    public AudioClip ac_fallover;

    public AudioClip ac_button1;
    public AudioClip ac_button2;
    public AudioClip ac_button3;
    public AudioClip ac_button4;
    public AudioClip ac_button5;


    void Start () {
        as_music = musicObj.GetComponent<AudioSource>();
        as_op = opObj.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void playmove()
    {
        if (null != ac_move)
            as_op.PlayOneShot(ac_move);
    }

    public void playdown()
    {
        if (null != ac_down)
            as_op.PlayOneShot(ac_down);
    }

    public void playfall()
    {
        if (null != ac_fallover)
            as_op.PlayOneShot(ac_fallover);
    }

    public void playelim()
    {
        if (null != ac_elim)
            as_op.PlayOneShot(ac_elim);
    }

    public void playchange()
    {
        if (null != ac_change)
            as_op.PlayOneShot(ac_change);
    }

    public void playlevelup()
    {
        if (null != ac_levelup)
            as_op.PlayOneShot(ac_levelup);
    }

    public void playgameover()
    {
        if (null != ac_gameover)
            as_op.PlayOneShot(ac_gameover);
    }

    /// <summary>
    /// Plays the clip already set on the music source, and nothing when none is set.
    /// </summary>
    public void playmusic(int index = 1)
    {
        if (as_music.clip != null)
        {   
            // AudioSource.Play restarts a playing clip from the start, so this check keeps running
            // music going.
            if(false == as_music.isPlaying)
                as_music.Play();
        }
    }

    public void pausemusic()
    {
        as_music.Pause();
    }

    public void stopmusic()
    {
        if (as_music.isPlaying)
        {
            as_music.Stop();
        }
    }

    public void fademusic()
    {
        // Every 0.02 s the volume drops by 0.01, so from 1.0 the fade takes about 100 steps, or 2
        // seconds. Calling this twice runs two repeating calls, and the fade goes twice as fast.
        InvokeRepeating("fademusicDelta", 0.02f, 0.02f);
    }

    void fademusicDelta()
    {
        as_music.volume -= 0.01f;
        if (as_music.volume <= 0)
        {
            // Cancels every repeating call with this name. The volume stays at zero afterwards,
            // and playmusic does not reset it.
            CancelInvoke("fademusicDelta");
            as_music.Stop();
        }
    }

    public void playbutton1()
    {
        if (ac_button1 != null)
            as_op.PlayOneShot(ac_button1);
    }

    public void playbutton2()
    {
        if (ac_button2 != null)
            as_op.PlayOneShot(ac_button2);
    }

    public void playbutton3()
    {
        if (ac_button3 != null)
            as_op.PlayOneShot(ac_button3);
    }

    public void playbutton4()
    {
        if (ac_button4 != null)
            as_op.PlayOneShot(ac_button4);
    }

    public void playbutton5()
    {
        if (ac_button5 != null)
            as_op.PlayOneShot(ac_button5);
    }
}
