using System;
using UnityEngine;

[Serializable]
public class ChangeWater : MonoBehaviour
{
    public GameObject[] waters;

    private int currentIndex;

    public virtual void Update()
    {
        GameObject water;
        if (Input.anyKeyDown)
        {
            // Advances cyclically: with 3 waters the index goes 0, 1, 2, 0, and so on. Index 0 is
            // never shown first because the first key press moves to 1.
            if (currentIndex < waters.Length - 1)
            {
                ++currentIndex;
            }
            else
            {
                currentIndex = 0;
            }
            int index = 0;
            System.Collections.IEnumerator enumerator = waters.GetEnumerator();
            while (enumerator.MoveNext())
            {
                water = (GameObject)enumerator.Current;
                water.SetActive(false);
                ++index;
            }
            // All waters are deactivated first, so exactly one is active afterwards.
            waters[currentIndex].SetActive(true);
        }
    }

    public virtual void Main()
    {
    }

}
