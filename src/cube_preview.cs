/*
 * Preview board that does no work of its own in Start or Update. selChangeEvent swaps the block
 * prefab set to match tetris.curStyle (0 gameboy, 1 model) and restarts so the preview redraws
 * with the new blocks.
 */
using System.Collections.Generic;
using UnityEngine;

public class cube_preview : cube
{
    public GameObject[] blockObjs_gameboy;
    public GameObject[] blockObjs_model;

    void Start()
    {
    }

    void Update()
    {
    }

    public void selChangeEvent()
    {
        // For any other style value, blockObjs is left empty after this clear.
        blockObjs.Clear();

        switch (tetris.curStyle)
        {
            case 0:
                blockObjs.AddRange(blockObjs_gameboy);
                break;
            case 1:
                blockObjs.AddRange(blockObjs_model);
                break;
            default:
                break;
        }

        restart();
    }
}
