/*
 * Holds fixed game statistics as static arrays, so any code can read them through the class
 * without finding an instance in the scene. The four tables are independent: eight sOTMStat rows,
 * twenty sWepStat rows, eight more sWepStat rows in spWepStats and five sKnockbackStat rows.
 * Nothing here computes or changes a value. Each row is built by its struct's constructor in the
 * static initializers, and readers pick a row by array index, so inserting or removing a row
 * shifts the index of every row after it.
 */
using UnityEngine;

/// <summary>
/// Unity serializes only instance fields, so with every field static neither this attribute nor the
/// MonoBehaviour base makes the tables editable in the Inspector; they change only by editing this
/// code.
/// </summary>
[System.Serializable]
public class mtParams : MonoBehaviour
{
    /// <summary>
    /// Each row passes ten positional arguments in the order the sOTMStat constructor expects. The
    /// sixth row passes the whole number 2 where the other rows pass a float literal in that
    /// position.
    /// </summary>
    public static sOTMStat[] otmStats =
        {
            new sOTMStat(720,320,68,2f,23,20,0,15,1f,28),
            new sOTMStat(680,265,88,2.5f,26,16,0,10,1.7f,25),
            new sOTMStat(600, 400, 80,2f,21,18,0,5,1f,30),
            new sOTMStat(520,220,100,3f,18,12,5,1,1f,40),
            new sOTMStat(610,350,75,1.5f,20,21,0,20,2.5f,36),
            new sOTMStat(490,680,78,1.8f,19,16,0,15,2,45),
            new sOTMStat(700,200,92,4.5f,36,10,0,10,1,30),
            new sOTMStat(780,450,65,0.4f,10,22,0,10,1,35)
        };
    /// <summary>
    /// Rows here are positional too, with fourteen arguments each. In every row of this table and
    /// of spWepStats, the integer after the second boolean is 0 exactly when that boolean is false,
    /// and the third boolean is true in all of them. Rows in this table name eArm.RIGHT or
    /// eArm.LEFT, while every spWepStats row uses eArm.None. In knockbackStat, the first and last
    /// rows hold the same values.
    /// </summary>
    public static sWepStat[] wepStats =
        {
            new sWepStat(120,160,6,16,50,1,8,eKnockback.Normal,true,true,5,true,false,eArm.RIGHT),
            new sWepStat(70,180,80,40,12,3,12,eKnockback.Suction,false,true,15,true,false,eArm.LEFT),
            new sWepStat(100,130,8,12,80,1,10,eKnockback.Normal,true,true,5,true,false,eArm.RIGHT),
            new sWepStat(33,120,40,100,15,1,6,eKnockback.Expansion,false,false,0,true,false,eArm.LEFT),
            new sWepStat(155,200,40,180,8,1,9,eKnockback.Normal,false,true,15,true,false,eArm.LEFT),
            new sWepStat(60,200,35,40,25,5,12,eKnockback.Expansion,false,false,0,true,false,eArm.RIGHT),
            new sWepStat(65,180,30,20,18,3,8,eKnockback.Normal,false,true,30,true,false,eArm.RIGHT),
            new sWepStat(130,180,70,45,25,5,9,eKnockback.Strong,false,true,10,true,false,eArm.LEFT),
            new sWepStat(130,190,65,35,12,1,10,eKnockback.Strong,false,true,15,true,false,eArm.LEFT),
            new sWepStat(20,35,250,180,8,1,7,eKnockback.Suction,false,false,0,true,false,eArm.RIGHT),
            new sWepStat(150,190,135,10,4,1,12,eKnockback.Suction,false,true,15,true,false,eArm.LEFT),
            new sWepStat(20,60,60,160,4,1,8,eKnockback.Expansion,false,true,40,true,false,eArm.RIGHT),
            new sWepStat(90,200,45,50,10,2,12,eKnockback.Normal,false,true,10,true,false,eArm.RIGHT),
            new sWepStat(15,100,85,40,10,1,10,eKnockback.Expansion,false,true,35,true,false,eArm.LEFT),
            new sWepStat(40,180,15,60,8,1,8,eKnockback.Normal,true,true,5,true,false,eArm.RIGHT),
            new sWepStat(15,180,125,90,1,1,11,eKnockback.Suction,false,true,45,true,false,eArm.LEFT),
            new sWepStat(15,40,200,200,1,1,5,eKnockback.Suction,false,false,0,true,true,eArm.RIGHT),
            new sWepStat(6,80,300,0,1,1,10,eKnockback.Suction,false,false,0,true,false,eArm.RIGHT),
            new sWepStat(20,300,0,999,1,1,12,eKnockback.Normal,false,false,0,true,true,eArm.LEFT),
            new sWepStat(120,160,6,16,1,1,8,eKnockback.Normal,true,false,0,true,false,eArm.LEFT)
        };
    // -------------------------------------------------------------------------------
    public static sWepStat[] spWepStats =
        {
        new sWepStat(130, 800, 135, 450, 1, 1, 20, eKnockback.Suction, false, false, 0, true, true, eArm.None),
        new sWepStat(8, 300, 18, 45, 1, 1, 22, eKnockback.Normal, false, true, 80, true, false, eArm.None),
        new sWepStat(5, 300, 200, 80, 1, 1, 9, eKnockback.Suction, false, true, 140, true, true, eArm.None),
        new sWepStat(0, 0, 0, 0, 1, 1, 6, eKnockback.Normal, false, false, 0, true, false, eArm.None),
        new sWepStat(0, 150, 220, 20, 1, 1, 20, eKnockback.Expansion, false, false, 0, true, false, eArm.None),
        new sWepStat(50, 140, 55, 30, 1, 1, 30, eKnockback.Strong, false, true, 50, true, false, eArm.None),
        new sWepStat(35, 150, 170, 500, 1, 1, 19, eKnockback.Suction, false, false, 0, true, false, eArm.None),
        new sWepStat(50, 200, 125, 180, 1, 1, 28, eKnockback.Expansion, false, true, 80, true, true, eArm.None)
        };
    // -------------------------------------------------------------------------------
    public static sKnockbackStat[] knockbackStat =
        {
        new sKnockbackStat(0,0,0,1f),
        new sKnockbackStat(0,0,0.1f,0.7f),
        new sKnockbackStat(0,5000,0.4f,0.4f),
        new sKnockbackStat(15,10000,0.7f,0.1f),
        new sKnockbackStat(0,0,0,1.0f),
        };
}
