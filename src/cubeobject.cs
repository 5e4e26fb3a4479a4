/*
 * Holds one falling piece as a grid of ints, where 0 is empty and any other value is the piece's
 * colour index. getRandomObj picks a type code from the static seltypelist, weighted by
 * selrandomlist when that list is filled. It then copies the matching template into matrix with
 * one random colour and sets centerPos for that shape. clear empties the grid, and the copy
 * constructor duplicates another piece's grid. num_row and num_col have to match matrix for
 * callers that loop over them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class cubeobject : MonoBehaviour
{
    public int num_row = 0;
    public int num_col = 0;
    /// <summary>
    /// Indexed matrix[row][col]; getRandomObj rebuilds it from a template and clear empties it.
    /// </summary>
    public List<List<int>> matrix = new List<List<int>>();
    public Vector3 centerPos = new Vector3();

    // ----------------------------------------------------------
    #region static

    static int[,] obj_dot = { { 1 } };
    /// <summary>
    /// Templates: 1 marks a filled cell and becomes the colour index when copied. GetLength(0)
    /// gives the row count and GetLength(1) the column count.
    /// </summary>
    static int[,] obj_two = { { 1, 1 }, { 0, 0 } };
    static int[,] obj_three = { { 1, 1 }, { 1, 0 } };
    static int[,] obj_i3 = { { 0, 1, 0 }, { 0, 1, 0 }, { 0, 1, 0 } };

    static int[,] obj_o = { { 1, 1 }, { 1, 1 } };
    static int[,] obj_i = { { 0, 1, 0, 0 }, { 0, 1, 0, 0 }, { 0, 1, 0, 0 }, { 0, 1, 0, 0 } };
    static int[,] obj_ll = { { 0, 1, 0 }, { 0, 1, 0 }, { 1, 1, 0 } };
    static int[,] obj_lr = { { 0, 1, 0 }, { 0, 1, 0 }, { 0, 1, 1 } };
    static int[,] obj_zl = { { 0, 0, 0 }, { 1, 1, 0 }, { 0, 1, 1 } };
    static int[,] obj_zr = { { 0, 0, 0 }, { 0, 1, 1 }, { 1, 1, 0 } };
    static int[,] obj_t = { { 0, 0, 0 }, { 1, 1, 1 }, { 0, 1, 0 } };
    static int[,] obj_cross = { { 0, 1, 0 }, { 1, 1, 1 }, { 0, 1, 0 } };
    static int[,] obj_bigl = { { 1, 1, 1 }, { 1, 0, 0 }, { 1, 0, 0 } };
    static int[,] obj_bigt = { { 1, 1, 1 }, { 0, 1, 0 }, { 0, 1, 0 } };
    static int[,] obj_n = { { 0, 0, 0 }, { 1, 1, 1 }, { 1, 0, 1 } };
    static int[,] obj_gunl = { { 0, 1, 0 }, { 1, 1, 1 }, { 0, 0, 1 } };
    static int[,] obj_gunr = { { 0, 1, 0 }, { 1, 1, 1 }, { 1, 0, 0 } };
    static int[,] obj_corner = { { 1, 1, 0 }, { 0, 1, 1 }, { 0, 0, 1 } };
    static int[,] obj_recttail_left = { { 0, 1, 1 }, { 0, 1, 1 }, { 0, 0, 1 } };
    static int[,] obj_recttail_right = { { 0, 1, 1 }, { 0, 1, 1 }, { 0, 1, 0 } };
    static int[,] obj_taill_left = { { 0, 1, 1, 0 }, { 0, 0, 1, 0 }, { 0, 0, 1, 0 }, { 0, 0, 1, 0 } };
    static int[,] obj_taill_right = { { 0, 1, 1, 0 }, { 0, 1, 0, 0 }, { 0, 1, 0, 0 }, { 0, 1, 0, 0 } };
    static int[,] obj_smallF_l = { { 0, 0, 1, 0 }, { 0, 1, 1, 0 }, { 0, 0, 1, 0 }, { 0, 0, 1, 0 } };
    static int[,] obj_smallF_r = { { 0, 1, 0, 0 }, { 0, 1, 1, 0 }, { 0, 1, 0, 0 }, { 0, 1, 0, 0 } };
    static int[,] obj_BigZ_l = { { 0, 0, 0, 0 }, { 1, 1, 0, 0 }, { 0, 1, 1, 1 }, { 0, 0, 0, 0 } };
    static int[,] obj_BigZ_r = { { 0, 0, 0, 0 }, { 0, 0, 1, 1 }, { 1, 1, 1, 0 }, { 0, 0, 0, 0 } };
    static int[,] obj_longZ_l = { { 1, 1, 0 }, { 0, 1, 0 }, { 0, 1, 1 } };
    static int[,] obj_longZ_r = { { 0, 1, 1 }, { 0, 1, 0 }, { 1, 1, 0 } };

    public static List<int> seltypelist = new List<int>();
    /// <summary>
    /// Either empty, which makes every type equally likely, or one weight per seltypelist entry.
    /// Any other length makes getRandomObj return without changing the piece.
    /// </summary>
    public static List<int> selrandomlist = new List<int>();

    /// <summary>
    /// Copies values into fresh row lists, so later edits to this matrix do not touch ob's. It
    /// reads ob.num_row by ob.num_col cells, so ob's counts must match its matrix.
    /// </summary>
    public cubeobject(cubeobject ob)
    {
        num_row = ob.num_row;
        num_col = ob.num_col;
        centerPos = ob.centerPos;
        for(int i=0;i<ob.num_row;i++)
        {
            matrix.Add(new List<int>());
            for(int j=0;j<ob.num_col;j++)
            {
                matrix[i].Add(ob.matrix[i][j]);
            }
        }
    }

    public cubeobject()
    {
    }
    #endregion

    // ----------------------------------------------------------
    #region Inst

    public void getRandomObj(int range=1)
    {
        //seltypelist 预设值所有块
        //selrandomlist 用户设置你的"块"出现的概率
        int totalrandom = 0;

        // With no weights, each type counts as weight 1, so the total is the number of types.
        if (selrandomlist.Count == 0)
            totalrandom = seltypelist.Count;
        else if(selrandomlist.Count != seltypelist.Count)
            return;
        else
        {
            // seltypelist.Count == selrandomlist.Count
            for (int i = 0; i < selrandomlist.Count; i++)
            {
                totalrandom += selrandomlist[i];
            }
        }

        int seltype = 0;
        if (seltypelist.Count > 0)
        {
            // Integer Random.Range excludes its upper bound. Example: weights 2, 1, 3 give a total
            // of 6; rand 0-1 picks index 0, rand 2 picks index 1, and rand 3-5 picks index 2. If
            // every weight is 0, Range(0, 0) returns 0, no entry passes rand < 0, and idx stays 0.
            int rand = UnityEngine.Random.Range(0, totalrandom);
            int curtotalrandom = 0;
            int idx = 0;
            for (int i = 0; i < seltypelist.Count; i++)
            {
                // When there are no weights, each step adds 1, matching the count used for
                // totalrandom.
                if (selrandomlist.Count > i)
                    curtotalrandom += selrandomlist[i];
                else
                    curtotalrandom += 1;
                
                if (rand < curtotalrandom)
                {
                    idx = i;
                    break;
                }
            }

            seltype = seltypelist[idx];
        }

        int[,] proObj = null;
        switch (seltype)
        {
            case 1:
                proObj = obj_dot;
                centerPos.x = 0.0f;
                centerPos.y = 0.0f;
                break;
            case 2:
                proObj = obj_two;
                centerPos.x = 0.5f;
                centerPos.y = 1.0f;
                break;
            case 3:
                proObj = obj_three;
                centerPos.x = 0.5f;
                centerPos.y = 0.5f;
                break;
            case 4:
                proObj = obj_i3;
                centerPos.x = 1.0f;
                centerPos.y = 1.0f;
                break;
            case 11:
                proObj = obj_o;
                centerPos.x = 0.5f;
                centerPos.y = 0.5f;
                break;
            case 12:
                proObj = obj_i;
                centerPos.x = 1.5f;
                centerPos.y = 1.0f;
                break;
            case 13:
                proObj = obj_ll;
                centerPos.x = 1.0f;
                centerPos.y = 0.5f;
                break;
            case 14:
                proObj = obj_lr;
                centerPos.x = 1.0f;
                centerPos.y = 1.5f;
                break;
            case 15:
                proObj = obj_zl;
                centerPos.x = 1.5f;
                centerPos.y = 1.0f;
                break;
            case 16:
                proObj = obj_zr;
                centerPos.x = 1.5f;
                centerPos.y = 1.0f;
                break;
            case 17:
                proObj = obj_t;
                centerPos.x = 1.5f;
                centerPos.y = 1.0f;
                break;
            case 21:
                proObj = obj_cross;
                centerPos.x = 1.0f;
                centerPos.y = 1.0f;
                break;
            case 22:
                proObj = obj_bigl;
                centerPos.x = 1.0f;
                centerPos.y = 1.0f;
                break;
            case 23:
                proObj = obj_bigt;
                centerPos.x = 1.0f;
                centerPos.y = 1.0f;
                break;
            case 24:
                proObj = obj_n;
                centerPos.x = 1.0f;
                centerPos.y = 1.0f;
                break;
            case 25:
                proObj = obj_gunl;
                centerPos.x = 1.0f;
                centerPos.y = 1.0f;
                break;
            case 26:
                proObj = obj_gunr;
                centerPos.x = 1.0f;
                centerPos.y = 1.0f;
                break;
            case 27:
                proObj = obj_corner;
                centerPos.x = 1.0f;
                centerPos.y = 1.0f;
                break;
            case 28:
                proObj = obj_recttail_left;
                centerPos.x = 1.0f;
                centerPos.y = 1.5f;
                break;
            case 29:
                proObj = obj_recttail_right;
                centerPos.x = 1.0f;
                centerPos.y = 1.5f;
                break;
            case 30:
                proObj = obj_taill_left;
                centerPos.x = 1.5f;
                centerPos.y = 1.5f;
                break;
            case 31:
                proObj = obj_taill_right;
                centerPos.x = 1.5f;
                centerPos.y = 1.5f;
                break;
            case 32:
                proObj = obj_smallF_l;
                centerPos.x = 1.5f;
                centerPos.y = 1.5f;
                break;
            case 33:
                proObj = obj_smallF_r;
                centerPos.x = 1.5f;
                centerPos.y = 1.5f;
                break;
            case 34:
                proObj = obj_BigZ_l;
                centerPos.x = 1.5f;
                centerPos.y = 1.5f;
                break;
            case 35:
                proObj = obj_BigZ_r;
                centerPos.x = 1.5f;
                centerPos.y = 1.5f;
                break;
            case 36:
                proObj = obj_longZ_l;
                centerPos.x = 1.0f;
                centerPos.y = 1.0f;
                break;
            case 37:
                proObj = obj_longZ_r;
                centerPos.x = 1.0f;
                centerPos.y = 1.0f;
                break;
            default:
                proObj = obj_i;
                centerPos.x = 1.5f;
                centerPos.y = 1.0f;
                break;
        }
        if(null == proObj)
        {
            return;
        }

        for (int i = 0; i < matrix.Count; i++)
        {
            matrix[i].Clear();
        }
        matrix.Clear();

        num_row = proObj.GetLength(0);
        num_col = proObj.GetLength(1);

        // Integer Range excludes the max, so range + 1 yields colours 1..range, all cells share
        // one colour, and the default range of 1 always gives colour 1.
        int brickColor = UnityEngine.Random.Range(1, range+1);
        for (int i = 0; i < proObj.GetLength(0); i++)
        {
            matrix.Add(new List<int>());
            for (int j = 0; j < proObj.GetLength(1); j++)
            {
                int v = proObj[i, j];
                if (v != 0)
                    v = brickColor;
                matrix[i].Add(v);
            }
        }
    }

    /// <summary>
    /// Zeroing the counts too keeps loops over num_row and num_col from indexing the emptied
    /// matrix.
    /// </summary>
    public void clear()
    {
        for(int i=0;i<matrix.Count;i++)
        {
            matrix[i].Clear();
        }
        matrix.Clear();
        num_col = 0;
        num_row = 0;
    }
    #endregion
}
