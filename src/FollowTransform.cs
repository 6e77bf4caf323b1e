/*
 * Every frame, moves this object onto targetTransform's position and, when faceForward is set,
 * also copies its forward direction.
 */
using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform targetTransform; // Цель
	public bool faceForward; // Альтернативное поведение - оба объекта повёрнуты 1 стороной
	Transform thisTransform;
	
    public virtual void Start ()
	{
		// Caches the transform once so Update skips repeated lookups.
		thisTransform=transform;
	}
	
    public virtual void Update ()
	{
		thisTransform.position=targetTransform.position;
		
		if(faceForward) thisTransform.forward=targetTransform.forward;
	}
    public virtual void Main ()
	{
	}
}
