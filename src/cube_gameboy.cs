/*
 * Ties the falling-block board to the gameboy look: level changes drive the spin speed of the
 * rotating object named "3DCube", and cleared rows flash with one animation. Both Start and
 * addEvent look up gameboy_rotatecube on that object. fallover locks the piece and sorts out
 * visibility, then either continues at once or waits 0.4 s after a clear.
 */
using UnityEngine;

public class cube_gameboy : cube
{
    void Start()
    {
        base.Start();

        GameObject go = GameObject.Find("3DCube");
        if(null != go)
        {
            gameboy_rotatecube rotatecube = go.GetComponent<gameboy_rotatecube>();
            // Sets the spin speed for the starting level right away, in addition to the handler
            // that addEvent subscribes to levelEvent.
            rotatecube.levelUpEvent();
        }
    }

    protected override void addEvent()
    {
        base.addEvent();

        GameObject go = GameObject.Find("3DCube");
        if (null != go)
        {
            gameboy_rotatecube rotatecube = go.GetComponent<gameboy_rotatecube>();
            levelEvent += rotatecube.levelUpEvent;
        }
    }

    protected override void fallover()
    {
        audiosc.playdown();

        CancelInvoke("falldelta");
        state_cube = CUBESTATE.CS_ELIM;
        if (cube.property.bInvisible)
        {
            curObj.clear();
            setInvisible(false);
        }
        if (curDisappearTime > 0 || curDisappearTime == -1)
        {
            curObj.clear();
            setInvisible(true);
        }

        if (!eliminate(false)) // 不能消除
        {
            falloverDelay();
        }
        else  // 能消除
        {
            elimAnim();

            // The 0.4 s delay lets the eliminate_gameboy animation play before falloverDelay
            // continues the game.
            Invoke("falloverDelay", 0.4f);
        }
    }

    void elimAnim()
    {
        audiosc.playelim();

        // Every cell in every inner list is whitened and animated in the same call, so the whole
        // clear flashes at once.
        for (int j = 0; j < elimbackList.Count; j++)
        {
            for (int i = 0; i < elimbackList[j].Count; i++)
            {
                GameObject go = elimbackList[j][i];
                go.GetComponent<SpriteRenderer>().material.color = Color.white;
                Animator animator = go.GetComponent<Animator>();
                animator.Play("eliminate_gameboy");
            }
        }
    }
}
