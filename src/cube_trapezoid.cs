/*
 * Trapezoid-look board. fallover is the shared lock-and-eliminate sequence with a 0.21 s pause
 * after a clear. The clear effect whitens each cleared cell and sends it off through
 * trapezoid_rect.moveOver.
 */
using UnityEngine;

public class cube_trapezoid : cube
{
    void Start()
    {
        base.Start();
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

            Invoke("falloverDelay", 0.21f);
        }
    }

    void elimAnim()
    {
        audiosc.playelim();

        for (int i = 0; i < elimbackList.Count; i++)
        {
            // Loops over num_col entries, so each inner list must hold at least num_col cells.
            for(int j=0;j<num_col;j++)
            {
                GameObject go = elimbackList[i][j];
                go.GetComponent<SpriteRenderer>().material.color = Color.white;

                trapezoid_rect rect = go.GetComponent<trapezoid_rect>();
                // Columns 0 to 4 move with direction 0 and columns 5 and up with direction 1; a
                // 10-column row splits into two halves of five.
                if(j<5)
                {
                    rect.moveOver(0);
                }
                else
                {
                    rect.moveOver(1);
                }
            }
        }
    }
}
