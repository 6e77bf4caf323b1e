using UnityEngine;

[System.Serializable]
public class SmoothFollow2D : MonoBehaviour
{
	public Transform target; // Объект, за которым камера будет следовать
	public float smoothTime=0.3f; // Время, за которое камера может дойти до цели
	Transform thisTransform;
	/// <summary>
	/// Holds SmoothDamp's per-axis state between frames, so it must persist.
	/// </summary>
	Vector2 velocity;

	// кэшируем трансформ для быстродействия
    public virtual void Start ()
	{
		thisTransform=transform;
	}

	// перемещаем камеру
    public virtual void Update ()
	{
		// X and Y are damped separately and z is kept, so the camera's depth never changes.
		float newX=Mathf.SmoothDamp(thisTransform.position.x,target.position.x, ref velocity.x, smoothTime);
		Vector3 position=thisTransform.position;
		position.x=newX;
		thisTransform.position=position;
		
		float newY=Mathf.SmoothDamp(thisTransform.position.y,target.position.y, ref velocity.y, smoothTime);
		position=thisTransform.position;
		position.y=newY;
		thisTransform.position=position;
	}
    public virtual void Main ()
	{
	}
}
