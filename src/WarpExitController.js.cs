/*
 * Keeps a static table of warp exits, with slots 1 to 6 taken from the inspector fields and slot 0
 * from an object named WarpExit. PlacePlayer moves a player onto one of these exits. Start copies
 * the fields in and caches their transforms. When AutoFill is on, each PlacePlayer call first
 * fills empty slots by finding objects named WarpExit1 to WarpExit6.
 */
using System;
using UnityEngine;
using UnityEngine.Internal;

[Serializable]
public class WarpExitController : MonoBehaviour
{
    public GameObject Exit1;

    public GameObject Exit2;

    public GameObject Exit3;

    public GameObject Exit4;

    public GameObject Exit5;

    public GameObject Exit6;

    [NonSerialized]
    public static int ExitCount;

    public bool AutoFill;

    [NonSerialized]
    public static int Exits;

    [NonSerialized]
    public static Transform[] Exitt;

    [NonSerialized]
    public static GameObject[] Exito;

    [NonSerialized]
    public static bool AF;

    static WarpExitController()
    {
        Exits = 6;
        // The arrays get Exits + 1 entries so that slots 1 to 6 match the exit numbers and slot 0
        // is left for WarpExit.
        Exitt = new Transform[Exits + 1];
        Exito = new GameObject[Exits + 1];
        AF = true;
    }

    public virtual void Start()
    {
        AF = AutoFill;
        Exito[1] = Exit1;
        Exito[2] = Exit2;
        Exito[3] = Exit3;
        Exito[4] = Exit4;
        Exito[5] = Exit5;
        Exito[6] = Exit6;
        ExitCount = Exits;
        for (; ExitCount != 0; --ExitCount)
        {
            if (Exito[ExitCount] != null)
            {
                Exitt[ExitCount] = Exito[ExitCount].transform;
            }
        }
    }

    public static void PlacePlayer(int Where, GameObject Player)
    {
        if (AF == true)
        {
            FindWarpExits();
        }
        Exito[0] = GameObject.Find("WarpExit");
        if (Exito[0] != null)
        {
            Exitt[0] = Exito[0].transform;
        }
        // Where must be between 0 and 6 and point to a cached transform. For Where 3, with Exit3
        // unset and AutoFill on, the object named WarpExit3 is used.
        Player.transform.position = Exitt[Where].position;
    }

    public static void FindWarpExits()
    {
        ExitCount = Exits;
        for (; ExitCount != 0; --ExitCount)
        {
            if (Exito[ExitCount] == null)
            {
                Exito[ExitCount] = GameObject.Find("WarpExit" + ExitCount);
                if (Exito[ExitCount] != null)
                {
                    Exitt[ExitCount] = Exito[ExitCount].transform;
                }
            }
        }
    }

    public virtual void Main()
    {
    }

    public WarpExitController() : base()
    {
        AutoFill = true;
    }

}
