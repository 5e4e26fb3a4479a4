/*
 * Holds the level tables as static arrays of sLevelStruct rows, each built through one constructor
 * whose optional arguments default to a plain row. The four speedlevel tables set only layerCount
 * and speed, plus falltime near their ends. The featurelevel tables follow similar progressions
 * and add riselinetime, invisible, disappearTime and direction on many rows. In every table
 * layerCount never falls from one row to the next, and most tables end on 99.
 */
using UnityEngine;


/// <summary>
/// The tables are static, so they can be read without an instance of this component and are shared
/// by all instances.
/// </summary>
public class levelclass : MonoBehaviour
{

    /// <summary>
    /// sLevelStruct is a class, not a struct, so each table element is a reference: changing a
    /// field on a row taken from a table changes that row for every later reader of the same static
    /// array.
    /// </summary>
    public class sLevelStruct
    {
        public int layerCount;
        public float speed;
        public float falltime;
        public int riselinetime;
        public bool invisible;
        public int disappearTime;
        public int direction;
        public bool bClear;
        /// <summary>
        /// Arguments map by position to the fields in declaration order. Any argument left off
        /// gives falltime 1.0, zero for the ints and false for the bools. Example: new
        /// sLevelStruct(5, 0.001f, 1.0f, 30, false, 10, 1) gives layerCount 5, speed 0.001,
        /// falltime 1.0, riselinetime 30, invisible false, disappearTime 10, direction 1 and bClear
        /// false. No row here passes the last argument, so bClear starts false on every row.
        /// </summary>
        public sLevelStruct(int l, float spd, float ftime = 1.0f, int rl = 0, bool inv = false, int distime = 0, int dir = 0, bool clr = false)
        {
            layerCount = l;
            speed = spd;
            falltime = ftime;
            riselinetime = rl;
            invisible = inv;
            disappearTime = distime;
            direction = dir;
            bClear = clr;
        }
    };

    /// <summary>
    /// Three rows, each switching on something different: a plain row, one with invisible set, and
    /// one with riselinetime, disappearTime and direction all set.
    /// </summary>
    public static sLevelStruct[] levelist_test = new sLevelStruct[] {
        new sLevelStruct(1, 0.1f),
        new sLevelStruct(1, 0.001f, 1.0f, 0, true),
        new sLevelStruct(5, 0.001f, 1.0f, 30, false, 10, 1)
    };

    /// <summary>
    /// 28 rows in which speed falls from 1.0 to 0.001 as layerCount climbs about two per row. Once
    /// speed reaches 0.001 it holds there, and falltime shrinks from 1.0 to 0.4 instead.
    /// </summary>
    public static sLevelStruct[] speedlevel1 = new sLevelStruct[] {
        new sLevelStruct(5, 1.0f),
        new sLevelStruct(7, 0.9f),
        new sLevelStruct(9, 0.8f),
        new sLevelStruct(11, 0.7f),
        new sLevelStruct(13, 0.6f),
        new sLevelStruct(15, 0.5f),
        new sLevelStruct(17, 0.4f),
        new sLevelStruct(19, 0.3f),
        new sLevelStruct(21, 0.2f),
        new sLevelStruct(23, 0.15f),
        new sLevelStruct(25, 0.1f),
        new sLevelStruct(27, 0.08f),
        new sLevelStruct(29, 0.07f),
        new sLevelStruct(31, 0.06f),
        new sLevelStruct(33, 0.04f),
        new sLevelStruct(35, 0.02f),
        new sLevelStruct(37, 0.015f),
        new sLevelStruct(39, 0.01f),
        new sLevelStruct(41, 0.009f),
        new sLevelStruct(43, 0.007f),
        new sLevelStruct(45, 0.005f),
        new sLevelStruct(47, 0.003f),
        new sLevelStruct(49, 0.002f),
        new sLevelStruct(50, 0.001f),
        new sLevelStruct(52, 0.001f, 0.8f),
        new sLevelStruct(55, 0.001f, 0.6f),
        new sLevelStruct(57, 0.001f, 0.5f),
        new sLevelStruct(99, 0.001f, 0.4f),
    };

    /// <summary>
    /// 24 rows on the speedlevel1 pattern, starting at layerCount 10 and speed 0.5. Falltime steps
    /// from 0.9 to 0.4 once speed holds at 0.001.
    /// </summary>
    public static sLevelStruct[] speedlevel2 = new sLevelStruct[] {
        new sLevelStruct(10, 0.5f),
        new sLevelStruct(15, 0.4f),
        new sLevelStruct(20, 0.3f),
        new sLevelStruct(23, 0.2f),
        new sLevelStruct(26, 0.15f),
        new sLevelStruct(30, 0.1f),
        new sLevelStruct(34, 0.08f),
        new sLevelStruct(36, 0.07f),
        new sLevelStruct(38, 0.06f),
        new sLevelStruct(40, 0.04f),
        new sLevelStruct(42, 0.02f),
        new sLevelStruct(44, 0.015f),
        new sLevelStruct(46, 0.01f),
        new sLevelStruct(48, 0.008f),
        new sLevelStruct(50, 0.006f),
        new sLevelStruct(52, 0.004f),
        new sLevelStruct(54, 0.002f),
        new sLevelStruct(56, 0.001f),
        new sLevelStruct(58, 0.001f, 0.9f),
        new sLevelStruct(60, 0.001f, 0.8f),
        new sLevelStruct(62, 0.001f, 0.7f),
        new sLevelStruct(64, 0.001f, 0.6f),
        new sLevelStruct(66, 0.001f, 0.5f),
        new sLevelStruct(99, 0.001f, 0.4f),
    };

    /// <summary>
    /// 19 rows from layerCount 39 and speed 0.1, ending on layerCount 75 rather than 99, with
    /// falltime stepping from 0.9 to 0.4.
    /// </summary>
    public static sLevelStruct[] speedlevel3 = new sLevelStruct[] {
        new sLevelStruct(39, 0.1f),
        new sLevelStruct(41, 0.09f),
        new sLevelStruct(43, 0.07f),
        new sLevelStruct(45, 0.05f),
        new sLevelStruct(47, 0.03f),
        new sLevelStruct(49, 0.02f),
        new sLevelStruct(51, 0.015f),
        new sLevelStruct(53, 0.01f),
        new sLevelStruct(55, 0.008f),
        new sLevelStruct(57, 0.006f),
        new sLevelStruct(59, 0.004f),
        new sLevelStruct(61, 0.002f),
        new sLevelStruct(63, 0.001f),
        new sLevelStruct(65, 0.001f, 0.9f),
        new sLevelStruct(67, 0.001f, 0.8f),
        new sLevelStruct(69, 0.001f, 0.7f),
        new sLevelStruct(71, 0.001f, 0.6f),
        new sLevelStruct(73, 0.001f, 0.5f),
        new sLevelStruct(75, 0.001f, 0.4f),
    };

    /// <summary>
    /// 12 rows from layerCount 77 to 99, ending on falltime 0.3, the lowest in the file alongside
    /// featurelevel4's last row.
    /// </summary>
    public static sLevelStruct[] speedlevel4 = new sLevelStruct[] {
        new sLevelStruct(77, 0.01f),
        new sLevelStruct(79, 0.007f),
        new sLevelStruct(81, 0.004f),
        new sLevelStruct(83, 0.002f),
        new sLevelStruct(85, 0.001f),
        new sLevelStruct(87, 0.001f, 0.9f),
        new sLevelStruct(89, 0.001f, 0.8f),
        new sLevelStruct(91, 0.001f, 0.7f),
        new sLevelStruct(93, 0.001f, 0.6f),
        new sLevelStruct(95, 0.001f, 0.5f),
        new sLevelStruct(97, 0.001f, 0.4f),
        new sLevelStruct(99, 0.001f, 0.3f),
    };

    /// <summary>
    /// Each row has the same layerCount and speed as speedlevel1. Every second row adds a
    /// riselinetime that falls in pairs from 45 to 20, and the last three rows add 10, 8 and 5.
    /// </summary>
    public static sLevelStruct[] featurelevel1 = new sLevelStruct[] {
        new sLevelStruct(5, 1.0f),
        new sLevelStruct(7, 0.9f, 1.0f, 45),
        new sLevelStruct(9, 0.8f),
        new sLevelStruct(11, 0.7f, 1.0f, 45),
        new sLevelStruct(13, 0.6f),
        new sLevelStruct(15, 0.5f, 1.0f, 40),
        new sLevelStruct(17, 0.4f),
        new sLevelStruct(19, 0.3f, 1.0f, 40),
        new sLevelStruct(21, 0.2f),
        new sLevelStruct(23, 0.15f, 1.0f, 35),
        new sLevelStruct(25, 0.1f),
        new sLevelStruct(27, 0.08f, 1.0f, 35),
        new sLevelStruct(29, 0.07f),
        new sLevelStruct(31, 0.06f, 1.0f, 30),
        new sLevelStruct(33, 0.04f),
        new sLevelStruct(35, 0.02f, 1.0f, 30),
        new sLevelStruct(37, 0.015f),
        new sLevelStruct(39, 0.01f, 1.0f, 25),
        new sLevelStruct(41, 0.009f),
        new sLevelStruct(43, 0.007f, 1.0f, 25),
        new sLevelStruct(45, 0.005f),
        new sLevelStruct(47, 0.003f, 1.0f, 20),
        new sLevelStruct(49, 0.002f),
        new sLevelStruct(50, 0.001f, 1.0f, 20),
        new sLevelStruct(52, 0.001f, 0.8f),
        new sLevelStruct(55, 0.001f, 0.6f, 10),
        new sLevelStruct(57, 0.001f, 0.5f, 8),
        new sLevelStruct(99, 0.001f, 0.4f, 5),
    };

    /// <summary>
    /// Matches speedlevel2 row for row in layerCount, speed and falltime. The extra arguments set
    /// riselinetime on some rows and direction 1 on others, invisible first appears at layerCount
    /// 56, and the last two rows set all three.
    /// </summary>
    public static sLevelStruct[] featurelevel2 = new sLevelStruct[] {
        new sLevelStruct(10, 0.5f),
        new sLevelStruct(15, 0.4f, 1.0f, 40),
        new sLevelStruct(20, 0.3f),
        new sLevelStruct(23, 0.2f, 1.0f, 40),
        new sLevelStruct(26, 0.15f),
        new sLevelStruct(30, 0.1f, 1.0f, 0, false, 0, 1),
        new sLevelStruct(34, 0.08f),
        new sLevelStruct(36, 0.07f, 1.0f, 35),
        new sLevelStruct(38, 0.06f),
        new sLevelStruct(40, 0.04f, 1.0f, 35),
        new sLevelStruct(42, 0.02f),
        new sLevelStruct(44, 0.015f, 1.0f, 0, false, 0, 1),
        new sLevelStruct(46, 0.01f),
        new sLevelStruct(48, 0.008f, 1.0f, 25),
        new sLevelStruct(50, 0.006f),
        new sLevelStruct(52, 0.004f, 1.0f, 25),
        new sLevelStruct(54, 0.002f),
        new sLevelStruct(56, 0.001f, 1.0f, 0, true),
        new sLevelStruct(58, 0.001f, 0.9f),
        new sLevelStruct(60, 0.001f, 0.8f, 15),
        new sLevelStruct(62, 0.001f, 0.7f),
        new sLevelStruct(64, 0.001f, 0.6f, 10, false, 0, 1),
        new sLevelStruct(66, 0.001f, 0.5f, 8, true, 0, 1),
        new sLevelStruct(99, 0.001f, 0.4f, 5, true, 0, 1),
    };

    /// <summary>
    /// Rows 2 to 19 of speedlevel3 with the same layerCount, speed and falltime, each given a
    /// riselinetime dropping from 35 to 4. The even rows up to the sixteenth add direction 1,
    /// invisible or both. The odd rows from layerCount 57 carry disappearTime 15, 25, 35, 45 and
    /// 60, and the last row has -1.
    /// </summary>
    public static sLevelStruct[] featurelevel3 = new sLevelStruct[] {
        new sLevelStruct(41, 0.09f, 1.0f, 35),
        new sLevelStruct(43, 0.07f, 1.0f, 35, false, 0, 1),
        new sLevelStruct(45, 0.05f, 1.0f, 30),
        new sLevelStruct(47, 0.03f, 1.0f, 30, false, 0, 1),
        new sLevelStruct(49, 0.02f, 1.0f, 25),
        new sLevelStruct(51, 0.015f, 1.0f, 25, true),
        new sLevelStruct(53, 0.01f, 1.0f, 20),
        new sLevelStruct(55, 0.008f, 1.0f, 20, false, 0, 1),
        new sLevelStruct(57, 0.006f, 1.0f, 15, false, 15),
        new sLevelStruct(59, 0.004f, 1.0f, 15, true),
        new sLevelStruct(61, 0.002f, 1.0f, 10, false, 25),
        new sLevelStruct(63, 0.001f, 1.0f, 10, true, 0, 1),
        new sLevelStruct(65, 0.001f, 0.9f, 9, false, 35),
        new sLevelStruct(67, 0.001f, 0.8f, 8, true, 0, 1),
        new sLevelStruct(69, 0.001f, 0.7f, 7, false, 45),
        new sLevelStruct(71, 0.001f, 0.6f, 6, true, 0, 1),
        new sLevelStruct(73, 0.001f, 0.5f, 5, false, 60),
        new sLevelStruct(75, 0.001f, 0.4f, 4, false, -1),
    };

    /// <summary>
    /// 17 rows climbing by three from layerCount 51 to 99, with speed falling from 0.01 to 0.001
    /// and riselinetime from 30 to 12. Many rows set invisible, direction 1 or both, and two set
    /// disappearTime 30 and 60. The last two rows have riselinetime 0 and disappearTime -1.
    /// </summary>
    public static sLevelStruct[] featurelevel4 = new sLevelStruct[] {
        new sLevelStruct(51, 0.01f, 1.0f, 30),
        new sLevelStruct(54, 0.009f, 1.0f, 30, true),
        new sLevelStruct(57, 0.008f, 1.0f, 30, false, 0, 1),
        new sLevelStruct(60, 0.007f, 1.0f, 30, true),
        new sLevelStruct(63, 0.006f, 1.0f, 25, false, 0, 1),
        new sLevelStruct(66, 0.005f, 1.0f, 20),
        new sLevelStruct(69, 0.004f, 1.0f, 20, true, 0, 1),
        new sLevelStruct(72, 0.003f, 1.0f, 18),
        new sLevelStruct(75, 0.002f, 1.0f, 18, true, 0, 1),
        new sLevelStruct(78, 0.001f, 1.0f, 16),
        new sLevelStruct(81, 0.001f, 0.9f, 16, true, 0, 1),
        new sLevelStruct(84, 0.001f, 0.8f, 14, false, 30),
        new sLevelStruct(87, 0.001f, 0.7f, 14, true, 0, 1),
        new sLevelStruct(90, 0.001f, 0.6f, 12, false, 60),
        new sLevelStruct(93, 0.001f, 0.5f, 12, true, 0, 1),
        new sLevelStruct(96, 0.001f, 0.4f, 0, false, -1),
        new sLevelStruct(99, 0.001f, 0.3f, 0, false, -1),
    };
}
