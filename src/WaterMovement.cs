/*
 * Scrolls the water's main and bump textures diagonally by the same offset and sets the main
 * texture tiling to waveScale. The offset is PingPong(time × speed, 100) × 0.15, so it runs from 0
 * to 15 and back; for example, it is 1.05 after 10 s at a speed of 0.7.
 */
using System;
using UnityEngine;

[Serializable]
public class WaterMovement : MonoBehaviour
{
    public float speed;

    public float waveScale;

    public virtual void Update()
    {
        float offset = Mathf.PingPong(Time.time * speed, 100) * 0.15f;
        gameObject.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, offset);
        gameObject.GetComponent<Renderer>().material.SetTextureOffset("_BumpMap", new Vector2(offset, offset));
        gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2(waveScale, waveScale);
    }

    public virtual void Main()
    {
    }

    public WaterMovement() : base()
    {
        speed = 0.7f;
        waveScale = 3;
    }

}
