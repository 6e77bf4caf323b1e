using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[System.Serializable]
public class RollABall : MonoBehaviour
{
	public Vector3 tilt=Vector3.zero;
	public float speed;
	float circ;
	Vector3 previousPosition;
	
    public virtual void Start ()
	{
		// Circumference from the collider's half-width. For example, a half-width of 0.5 gives
		// about 3.14 units per full turn.
		circ=2f*3.14159265f*GetComponent<Collider>().bounds.extents.x;
		previousPosition=transform.position;
	}

    /// <summary>
    /// Device y drives world x and device x drives world z. tilt.y stays zero, so the force is
    /// horizontal.
    /// </summary>
    public virtual void Update ()
	{
		//The tilt variable will store the orientation of the iPhone
		tilt.x=-Input.acceleration.y;//Get The X co-ordinate of the accelerometer
		tilt.z=Input.acceleration.x;//Get the Z co-ordinate of the accelerometer
		GetComponent<Rigidbody>().AddForce(tilt * speed * Time.deltaTime);//apply the accelerometer values as forces to move the object
	}

    public virtual void LateUpdate ()
	{
		//The rolling ball effect is accomplished by rotating the ball based on the change in its position over a period of time
		//Calculate the difference in the current position and the last updated position .This is done by subtracting both the positions
		Vector3 posdif=transform.position-previousPosition;
		
		// Turning the move 90° about up gives the roll axis. Angle = distance / circ × 360, so
		// moving 1.57 with circ 3.14 gives 180°.
		posdif=new Vector3(posdif.z,0,-posdif.x);
		//Rotates the ball along with the movement of the ball
		transform.Rotate(posdif/circ*360,Space.World); //The most important line this rotates the object so its appears like the ball is rolling
		//Finally store the current position of the obect so that we can use it in the next frame
		previousPosition=transform.position;
	}
    public virtual void Main ()
	{
	}
}
