/*
 * Before each cull, replaces the attached camera's near clip plane with an oblique plane that
 * passes through the plane transform's position and uses world down as its normal, so geometry on
 * one side of that plane is cut away.
 */
using UnityEngine;

[System.Serializable]
public class ObliqueNear : MonoBehaviour
{
	public Transform plane;
	public virtual Matrix4x4 CalculateObliqueMatrix (Matrix4x4 projection, Vector4 clipPlane)
	{
		Vector4 q = projection.inverse * new Vector4 (Mathf.Sign(clipPlane.x), Mathf.Sign(clipPlane.y), 1.0f, 1.0f);
        // q is the clip-space corner opposite the plane, picked by the signs of its x and y;
        // scaling the plane by 2 over dot(plane, q) makes it land exactly on the near plane.
        Vector4 c = clipPlane * (2.0f / (Vector4.Dot (clipPlane, q)));
        
        // third row = clip plane - fourth row
        projection[2] = c.x - projection[3];
        projection[6] = c.y - projection[7];
        projection[10] = c.z - projection[11];
        projection[14] = c.w - projection[15];
        
        return projection;
	}
	public virtual void OnPreCull ()
	{
		Matrix4x4 projectionMatrix;
        Matrix4x4 worldToCameraMatrix;
        
        projectionMatrix = GetComponent<Camera>().projectionMatrix;
        worldToCameraMatrix = GetComponent<Camera>().worldToCameraMatrix;
        
        // Create a vector in the Camera's coordinate system to the plane's position
        Vector3 clipPoint = worldToCameraMatrix.MultiplyPoint(plane.position);
        
        // Create a clipping plane facing the camera
        Vector3 clipNormal = worldToCameraMatrix.MultiplyVector(-Vector3.up);
        clipNormal.Normalize();
        Vector4 clipPlane = clipNormal;
        // w makes the plane pass through clipPoint: for any point p on it, dot(clipNormal, p) + w
        // is zero.
        clipPlane.w = -Vector3.Dot (clipNormal, clipPoint);
        
		GetComponent<Camera>().projectionMatrix = CalculateObliqueMatrix (projectionMatrix, clipPlane);  
	}	
    public virtual void Main ()
	{
	}
}
