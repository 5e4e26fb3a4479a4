/*
 * Draws one piece as spawned block objects in a fixed 4 by 4 grid, destroying the previous piece's
 * objects first so each call fully replaces the picture. A piece's num_row and num_col must not
 * exceed 4.
 */
using UnityEngine;

public class previewItem : MonoBehaviour
{
    public GameObject[] blocks;
    private const int matrix_row = 4;
    private const int matrix_col = 4;

    private GameObject[,] matrix = new GameObject[matrix_row, matrix_col];
    private float space = 0.4f;

    public void set(cubeobject co, bool bCenter = true)
    {
        for (int i = 0; i < matrix_row; i++)
        {
            for (int j = 0; j < matrix_col; j++)
            {
                if (matrix[i, j] != null)
                {
                    Destroy(matrix[i, j]);
                    matrix[i, j] = null;
                }
            }
        }
        float orgx = transform.position.x;
        float orgy = transform.position.y;
        if (!bCenter)
        {
            if (co.num_row <= 2)
            {
                orgx += space;
                orgy += space;
            }
        }
        for (int i = 0; i < co.num_row; i++)
        {
            for (int j = 0; j < co.num_col; j++)
            {
                if (co.matrix[i][j] != 0)
                {
                    // A cell value v picks blocks[v - 1], clamped to the last prefab, so with
                    // three prefabs a value of 5 uses blocks[2].
                    int index = co.matrix[i][j] - 1;
                    if (index >= blocks.Length)
                        index = blocks.Length - 1;
                    matrix[i, j] = Instantiate(blocks[index]);
                    matrix[i, j].transform.parent = transform;
                    if (bCenter)
                    {
                        // Centred mode offsets each cell from centerPos, with centerPos.x as the
                        // row and centerPos.y as the column.
                        matrix[i, j].transform.position = new Vector3(orgx + (j - co.centerPos.y) * space, orgy + (i - co.centerPos.x) * space);
                    }
                    else
                    {
                        // With space 0.4, column 0 sits at -0.6 and column 3 at 0.6 from the
                        // origin. Pieces of two rows or fewer were shifted one space right and up
                        // above.
                        matrix[i, j].transform.position = new Vector3(orgx + (j - 2) * space + space / 2, orgy + (i - 2) * space + space / 2);
                    }
                }
            }
        }
    }
}
