/*
 * Cycles through a set of water objects and leaves only the current one active. Each key press
 * moves to the next index, wrapping from the last back to 0, so with three waters index 2 wraps to
 * 0.
 */
using System;
using UnityEngine;

[Serializable]
public class ChangeWater : MonoBehaviour
{
    public GameObject[] waters;

    private int currentIndex;

    public virtual void Update()
    {
        if (Input.anyKeyDown)
        {
            if (currentIndex < waters.Length - 1)
            {
                ++currentIndex;
            }
            else
            {
                currentIndex = 0;
            }
            foreach (GameObject water in waters)
            {
                water.SetActive(false);
            }
            waters[currentIndex].SetActive(true);
        }
    }

    public virtual void Main()
    {
    }

}
