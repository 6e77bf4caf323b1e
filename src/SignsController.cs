/*
 * Keeps one shared sign object that any code can show above a position by calling ShowSign. Each
 * call sets Timer to 10, and Update counts it down per frame and hides the sign at zero. The sign
 * therefore stays up only while ShowSign is called again within ten frames.
 */
using System;
using UnityEngine;

[Serializable]
public class SignsController : MonoBehaviour
{
    public GameObject SignObject;

    [NonSerialized]
    public static GameObject SignObjectS;

    [NonSerialized]
    public static int Timer;

    public virtual void Start()
    {
        SignObjectS = (GameObject)UnityEngine.Object.Instantiate(SignObject, Vector3.zero, Quaternion.identity);
        SignObjectS.SetActive(false);
    }

    public virtual void Update()
    {
        if (Timer != 0)
        {
            --Timer;
        }
        else if (SignObjectS.activeInHierarchy)
        {
            HideSign();
        }
    }

    public static void ShowSign(Vector3 Location)
    {
        if (SignObjectS != null)
        {
            SignObjectS.SetActive(true);
        }
        Timer = 10;
        SignObjectS.transform.position = new Vector3(Location.x, Location.y + 2, Location.z);
    }

    public static void HideSign()
    {
        SignObjectS.SetActive(false);
    }

    public virtual void Main()
    {
    }

}
