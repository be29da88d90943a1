/*
 * Holds two public static ID tables, ten integers and eight numeric strings, whose order gives
 * their index; the class has no methods of its own.
 */
using UnityEngine;

[System.Serializable]
public class kyOpenFeint : MonoBehaviour
{
    public static int[]    vkyOFAchievement = new int[]    {
        1391522,
        1391532,
        1370662,
        1391442,
        1391452,
        1391462,
        1391472,
        1391482,
        1391492,
        1391502
    };

    public static string[]    vkyOFSurvivalName = new string[]    {
        "1027227",  //1
        "1027237",  //3
        "1027247",  //5
        "1027257",  //7
        "1027267",  //6
        "1027277",  //8
        "1027287",   //10
		"1027297" // Esper
    };
}
