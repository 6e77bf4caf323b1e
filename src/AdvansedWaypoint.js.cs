/*
 * Gives a patrol point up to four linked points and hands a random one to a visiting monster. When
 * no link is set in the inspector, Start gathers the objects tagged AdvansedWaypoint and runs four
 * nearest-point passes through CheckClose. CheckClose shares the array, the scan index
 * PointsCount, the distance limit DistToAdv and the latest pick ClosestAdvWay with Start. WID
 * later reads the four slots and sends the chosen point to the monster as a FindNextWaypoint
 * message.
 */
using System;
using UnityEngine;

[Serializable]
public class AdvansedWaypoint : MonoBehaviour
{
    private GameObject Cube;

    private GameObject[] AdvWay;

    private GameObject ClosestAdvWay;

    private int PointsCount;

    private float DistToAdv;

    private int WayRandom;

    public GameObject WaypointToMove_1;

    public GameObject WaypointToMove_2;

    public GameObject WaypointToMove_3;

    public GameObject WaypointToMove_4;

    public virtual void Start()
    {
        // Links set by hand are kept, because the search only runs when all four slots are empty.
        // With no tagged objects, PointsCount starts at -1, no pass runs and every slot stays
        // null.
        if ((((WaypointToMove_1 == null && WaypointToMove_2 == null) && WaypointToMove_3 == null) && WaypointToMove_4 == null))
        {
            AdvWay = GameObject.FindGameObjectsWithTag("AdvansedWaypoint");
            PointsCount = AdvWay.Length - 1;
            // Each CheckClose decrements PointsCount, so these loops scan the array down to the
            // given stop index; a pass whose stop is not below the last index scans nothing. The
            // later passes skip low indices, and chosen points are nulled so they are not picked
            // twice.
            while (PointsCount > -1)
            {
                CheckClose();
            }
            WaypointToMove_1 = ClosestAdvWay;
            // Each later pass resets the distance limit to 1000. ClosestAdvWay is not cleared, so
            // a pass that accepts no point leaves its slot holding the previous pass's pick.
            DistToAdv = 1000;
            PointsCount = AdvWay.Length - 1;
            while (PointsCount > 0)
            {
                CheckClose();
            }
            WaypointToMove_2 = ClosestAdvWay;
            DistToAdv = 1000;
            PointsCount = AdvWay.Length - 1;
            while (PointsCount > 1)
            {
                CheckClose();
            }
            WaypointToMove_3 = ClosestAdvWay;
            DistToAdv = 1000;
            PointsCount = AdvWay.Length - 1;
            while (PointsCount > 2)
            {
                CheckClose();
            }
            WaypointToMove_4 = ClosestAdvWay;
        }
        // The first child is turned off at start, so a patrol point needs at least one child or
        // GetChild throws.
        Cube = transform.GetChild(0).gameObject;
        Cube.SetActive(false);
    }

    public virtual void WID(GameObject Monster)
    {
        // Range(1, 5) with ints yields 1..4, one of the four slots.
        WayRandom = UnityEngine.Random.Range(1, 5);
        if ((((WaypointToMove_1 == null && WaypointToMove_2 == null) && WaypointToMove_3 == null) && WaypointToMove_4 == null))
        {
            Debug.Log("Can't patrol, don't have a waypoint.");
        }
        else
        {
            // A null slot falls through to the next; if slot 4 is also null, 100 sends the first
            // slot that is set.
            if (WayRandom == 1)
            {
                if (WaypointToMove_1 == null)
                {
                    WayRandom = 2;
                }
                else
                {
                    Monster.SendMessage("FindNextWaypoint", WaypointToMove_1);
                }
            }
            if (WayRandom == 2)
            {
                if (WaypointToMove_2 == null)
                {
                    WayRandom = 3;
                }
                else
                {
                    Monster.SendMessage("FindNextWaypoint", WaypointToMove_2);
                }
            }
            if (WayRandom == 3)
            {
                if (WaypointToMove_3 == null)
                {
                    WayRandom = 4;
                }
                else
                {
                    Monster.SendMessage("FindNextWaypoint", WaypointToMove_3);
                }
            }
            if (WayRandom == 4)
            {
                if (WaypointToMove_4 == null)
                {
                    WayRandom = 100;
                }
                else
                {
                    Monster.SendMessage("FindNextWaypoint", WaypointToMove_4);
                }
            }
            // Reaching 100 means slot 4 is empty and at least one slot is set, so when slots 1 and
            // 2 are both empty, slot 3 is the one that is set.
            if (WayRandom == 100)
            {
                if (WaypointToMove_1 != null)
                {
                    Monster.SendMessage("FindNextWaypoint", WaypointToMove_1);
                }
                else if (WaypointToMove_2 != null)
                {
                    Monster.SendMessage("FindNextWaypoint", WaypointToMove_2);
                }
                else
                {
                    Monster.SendMessage("FindNextWaypoint", WaypointToMove_3);
                }
            }
        }
    }

    public virtual void CheckClose()
    {
        if (AdvWay[PointsCount] != null)
        {
            // A point is taken when its distance is above 1 and below DistToAdv + 1. A point at
            // this object's own position is therefore never taken, and a point up to a unit
            // farther than the current best still replaces it. For example, with distances 5 then
            // 5.5 in scan order, 5 is taken against the limit of 1000, then 5.5 is taken since 5.5
            // < 6, leaving DistToAdv at 5.5.
            if (!((Vector3.Distance(AdvWay[PointsCount].transform.position, transform.position) >= (DistToAdv + 1)) || Vector3.Distance(AdvWay[PointsCount].transform.position, transform.position) <= 1))
            {
                ClosestAdvWay = AdvWay[PointsCount];
                AdvWay[PointsCount] = null;
                DistToAdv = Vector3.Distance(ClosestAdvWay.transform.position, transform.position);
            }
        }
        --PointsCount;
    }

    public virtual void Main()
    {
    }

    /// <summary>
    /// The starting limit of 1000 lets the first pass accept any point nearer than 1001 units.
    /// </summary>
    public AdvansedWaypoint() : base()
    {
        DistToAdv = 1000f;
    }

}
