/*
 * An empty component: Start and Update do nothing.
 */
using UnityEngine;

public class QuestMonitor : MonoBehaviour
{
	public void Start()
	{

	}

	public void Update()
	{

	}
}
