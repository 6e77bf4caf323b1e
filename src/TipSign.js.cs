/*
 * Spins its object about the vertical axis at 30 degrees per second while Rotating is set, which
 * it is by default.
 */
using System;
using UnityEngine;

[Serializable]
public class TipSign : MonoBehaviour
{
    public bool Rotating;

    private Transform ThisTranform;

    public virtual void Start()
    {
        ThisTranform = transform;
    }

    public virtual void Update()
    {
        if (Rotating)
        {
            ThisTranform.Rotate(0, 30 * Time.deltaTime, 0);
        }
    }

    public virtual void Main()
    {
    }

    public TipSign() : base()
    {
        Rotating = true;
    }

}
