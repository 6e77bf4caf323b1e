/*
 * Makes an object a warp door that loads another scene when the player comes within 3 units. Start
 * numbers every WarpZone in the scene by its place in the array FindObjectsOfType returns. That
 * WarpID keys the visited table and the UMStats record of the door used. After a load, each zone's
 * Update finds the player and moves it to the recorded door.
 */
using System;
using UnityEngine;
using UnityEngine.Internal;

[Serializable]
public class WarpZone : MonoBehaviour
{
    private GameObject ThisWarpPoint;

    private Transform ThisWarpPointT;

    private GameObject PlayerO;

    private Transform PlayerT;

    public string LevelToLoad;

    public int EntrNo;

    private float Dist;

    private bool InClose;

    private int Timer;

    private int WarpID;

    [NonSerialized]
    public static WarpZone[] AllVarps;

    [NonSerialized]
    public static int i;

    public bool VisitOnse;

    public string[] LocationIsVisitedTxt;

    static WarpZone()
    {
        AllVarps = new WarpZone[0];
    }

    public virtual void Start()
    {
        // InClose starts true so that a player placed at this door does not warp at once. The
        // player must first move 3 or more units away.
        InClose = true;
        AllVarps = (WarpZone[])UnityEngine.Object.FindObjectsOfType(typeof(WarpZone));
        ThisWarpPoint = gameObject;
        ThisWarpPointT = ThisWarpPoint.transform;
        i = 0;
        for (; i < AllVarps.Length; ++i)
        {
            AllVarps[i].WarpID = i;
        }
    }

    public virtual void Update()
    {
        if (PlayerO == null)
        {
            // The player search runs on every 11th frame until an object tagged Player is found.
            if (Timer > 0)
            {
                --Timer;
            }
            else
            {
                Timer = 10;
                PlayerO = GameObject.FindWithTag("Player");
                if (PlayerO == null)
                {
                    return;
                }
                PlayerT = PlayerO.transform;
                if (UMStats.UsedDynamicWarpDoor != -1)
                {
                    PlayerO.transform.position = AllVarps[UMStats.UsedDynamicWarpDoor].transform.position;
                }
            }
        }
        else
        {
            Dist = Vector3.Distance(PlayerT.position, ThisWarpPointT.position);
            if (Dist < 3)
            {
                if (!InClose)
                {
                    if (!VisitOnse)
                    {
                        LoadLocation();
                    }
                    else
                    {
                        // With VisitOnse set, a visited door shows the text for UMStats.Lang
                        // instead of loading. Because InClose stays false, the text is shown again
                        // on each frame the player stays in range.
                        if (UMItems.VisitedLocations[WarpID] == 1)
                        {
                            UMMessageLine.ShowMsg(LocationIsVisitedTxt[UMStats.Lang]);
                        }
                        else
                        {
                            LoadLocation();
                        }
                    }
                }
            }
            else
            {
                InClose = false;
            }
        }
    }

    public virtual void LoadLocation()
    {
        // The UMStats values are set before the scene load so that the next scene's zones can read
        // them.
        UMItems.VisitedLocations[WarpID] = 1;
        UMStats.UsedWarpDoor = EntrNo;
        UMStats.UsedDynamicWarpDoor = WarpID;
        Connector.NextLevel();
        Application.LoadLevel(LevelToLoad);
    }

    public virtual void Main()
    {
    }

    public WarpZone() : base()
    {
        LevelToLoad = string.Empty;
        Dist = 100f;
        InClose = true;
        LocationIsVisitedTxt = new string[2];
    }

}
