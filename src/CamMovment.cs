/*
 * Eases a camera toward one of ten preset transforms picked by the shared menu state. Each frame,
 * Update compares Stat.MenState with every MenStat entry and calls MoveCamTo for each slot that
 * matches.
 */
using System;
using UnityEngine;

[Serializable]
public class CamMovment : MonoBehaviour
{
	public UnityEngine.GameObject Cam;
	Transform CamT;
	/// <summary>
	/// CamPositions[i] is the target when Stat.MenState equals MenStat[i], so both arrays need ten
	/// entries because Update reads indexes 0 to 9.
	/// </summary>
	public UnityEngine.Transform[] CamPositions = new UnityEngine.Transform[10];
	public int[] MenStat = new int[10];
	
	public virtual void Start()
	{
		CamT = Cam.transform;
	}
	
	public virtual void Update()
	{
		if (Stat.MenState == MenStat[0])
		{
			MoveCamTo(0);
		}
		if (Stat.MenState == MenStat[1])
		{
			MoveCamTo(1);
		}
		if (Stat.MenState == MenStat[2])
		{
			MoveCamTo(2);
		}
		if (Stat.MenState == MenStat[3])
		{
			MoveCamTo(3);
		}
		if (Stat.MenState == MenStat[4])
		{
			MoveCamTo(4);
		}
		if (Stat.MenState == MenStat[5])
		{
			MoveCamTo(5);
		}
		if (Stat.MenState == MenStat[6])
		{
			MoveCamTo(6);
		}
		if (Stat.MenState == MenStat[7])
		{
			MoveCamTo(7);
		}
		if (Stat.MenState == MenStat[8])
		{
			MoveCamTo(8);
		}
		if (Stat.MenState == MenStat[9])
		{
			MoveCamTo(9);
		}
	}
	
	public virtual void MoveCamTo(int Mode)
	{
		// Using Time.deltaTime as the fraction closes that share of the remaining gap each frame,
		// so the motion slows near the target.
		CamT.position = Vector3.Lerp(CamT.position, CamPositions[Mode].position, Time.deltaTime);
		CamT.rotation = Quaternion.Lerp(CamT.rotation, CamPositions[Mode].rotation, Time.deltaTime);
	}
	
}
