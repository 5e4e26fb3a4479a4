/*
 * Ties the board to the model look. Level changes go to model_fallingRect. Cleared rows are
 * whitened and animated one column at a time. Each successful move down or up leaves a shadow copy
 * of the piece's blocks one step off along x. fallover follows the shared lock-and-eliminate
 * sequence but waits 0.21 s before falloverDelay. Meanwhile elimdelta sweeps columns on its own
 * 0.02 s timer until it reaches the last column.
 */
using System;
using UnityEngine;

public class cube_model : cube
{
    void Start()
    {
        base.Start();

        GameObject go = GameObject.Find("fallingRect");
        if(null != go)
        {
            model_fallingRect fallingRect = go.GetComponent<model_fallingRect>();
            // Subscribes for later level changes and also applies the current level once now.
            levelEvent += fallingRect.upLevelEvent;
            fallingRect.upLevelEvent();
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

            Invoke("falloverDelay", 0.21f);
        }
    }

    /// <summary>
    /// Column that elimdelta animates next; it is reset to 0 when a sweep ends, so the next clear
    /// starts from the first column.
    /// </summary>
    int elimcolindex = 0;
    void elimAnim()
    {
        audiosc.playelim();

        // time delta
        InvokeRepeating("elimdelta", 0.0f, 0.02f);
    }

    /// <summary>
    /// Each tick animates column elimcolindex in every cleared list. With 10 cells per list the
    /// sweep takes 10 ticks, about 0.2 s at 0.02 s per tick, which is just under the 0.21 s wait in
    /// fallover.
    /// </summary>
    void elimdelta()
    {
        for (int i = 0; i < elimbackList.Count; i++)
        {
            GameObject go = elimbackList[i][elimcolindex];
            go.GetComponent<SpriteRenderer>().material.color = Color.white;

            Animator animator = go.GetComponent<Animator>();
            animator.Play("eliminate");
        }

        elimcolindex++;
        // The first list's length is the column count, so every inner list must hold at least that
        // many cells or the index above goes out of range.
        if (elimcolindex >= elimbackList[0].Count)
        {
            elimcolindex = 0;
            CancelInvoke("elimdelta");
        }
    }

    public override bool movedown()
    {
        // Shadows are drawn only when the base move succeeded; a blocked move leaves none.
        bool ret = base.movedown();
        if (ret)
        {
            for (int col = 0; col < curObj.num_col; col++)
            {
                for (int row = 0; row < curObj.num_row; row++)
                {
                    if (curObj.matrix[row][col] != 0)
                    {
                        // Shadow goes one step past the block along x. Example: piece at
                        // cubeObjPos (3, 4) with a block at row 1, col 2 gives matrixPoss[5, 6].
                        Vector3 v = new Vector3(cubeObjPos.x + row + 1, cubeObjPos.y + col);
                        // Cells outside matrixPoss get no shadow.
                        if (v.x < 0 || v.y < 0 || v.x >= num_row || v.y >= num_col) continue;

                        // Cell values are 1-based colour indices (getRandomObj fills 1..range), so
                        // subtracting 1 picks the matching block prefab.
                        int indexbox = curObj.matrix[row][col] - 1;
                        GameObject go = Instantiate(blockObjs[indexbox]);
                        go.transform.position = matrixPoss[(int)v.x, (int)v.y];
                        go.transform.localScale = transform.localScale;

                        go.GetComponent<Animator>().Play("shadow");
                    }
                }
            }
        }

        return ret;
    }

    public override bool moveup()
    {
        bool ret = base.moveup();
        if (ret)
        {
            for (int col = 0; col < curObj.num_col; col++)
            {
                for (int row = curObj.num_row-1; row >= 0; row--)
                {
                    if (curObj.matrix[row][col] != 0)
                    {
                        // Mirror of movedown: the shadow is offset one step the other way along x
                        // (row - 1).
                        Vector3 v = new Vector3(cubeObjPos.x + row - 1, cubeObjPos.y + col);
                        if (v.x < 0 || v.y < 0 || v.x >= num_row || v.y >= num_col) continue;

                        int indexbox = curObj.matrix[row][col] - 1;
                        GameObject go = Instantiate(blockObjs[indexbox]);
                        go.transform.position = matrixPoss[(int)v.x, (int)v.y];
                        go.transform.localScale = transform.localScale;

                        go.GetComponent<Animator>().Play("shadow");
                    }
                }
            }
        }

        return ret;
    }
}
