/*
 * Same fill as preview, but each previewItem uses its fixed 4 by 4 grid layout instead of centring
 * on the piece.
 */
using UnityEngine;

public class preview_gameboy : preview
{
    public override void previewEvent()
    {
        GameObject cubeObj = GameObject.Find("cube");
        cube cubeSc = cubeObj.GetComponent<cube>();
        previewItem[] items = gameObject.GetComponentsInChildren<previewItem>();
        for (int i = 0; i < items.Length; i++)
        {
            if (cubeSc.preObjs.Count <= i)
                break;
            items[i].set(cubeSc.preObjs[i], false);
        }
    }
}
