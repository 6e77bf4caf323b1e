// Stand-in for Unity's Camera (UnityEngine): a perspective camera filling the screen, with Unity's matrices
// (camera space looks down -z, OpenGL-style projection), screen points in pixels from the bottom left.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000;
		bool customProjection;
		Matrix4x4 projection;

		public float aspect => Screen.width / (float)Screen.height;
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;

		// The first enabled camera on an active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
					if (o is Camera c && c.enabled && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}

		public Matrix4x4 worldToCameraMatrix =>
			Matrix4x4.Scale(new Vector3(1, 1, -1)) * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;

		public Matrix4x4 projectionMatrix
		{
			get => customProjection ? projection : Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
			set { projection = value; customProjection = true; }
		}

		// Pixels from the bottom left; z is the distance along the camera's forward.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = worldToCameraMatrix.MultiplyPoint3x4(position);
			Vector4 c = projectionMatrix * new Vector4(v.x, v.y, v.z, 1);
			float w = c.w == 0 ? 1e-6f : c.w;
			return new Vector3((c.x / w + 1) * 0.5f * pixelWidth, (c.y / w + 1) * 0.5f * pixelHeight, -v.z);
		}

		// A ray from the near plane through the pixel (from the bottom left).
		public Ray ScreenPointToRay(Vector3 position)
		{
			Matrix4x4 inv = (projectionMatrix * worldToCameraMatrix).inverse;
			float x = position.x / pixelWidth * 2 - 1, y = position.y / pixelHeight * 2 - 1;
			Vector3 near = inv.MultiplyPoint(new Vector3(x, y, -1)), far = inv.MultiplyPoint(new Vector3(x, y, 1));
			return new Ray(near, far - near);
		}

		// Inside the view: in front, between the near and far planes and on the screen.
		internal bool Sees(Vector3 worldPoint)
		{
			Vector3 v = worldToCameraMatrix.MultiplyPoint3x4(worldPoint);
			Vector4 c = projectionMatrix * new Vector4(v.x, v.y, v.z, 1);
			return c.w > 0 && Math.Abs(c.x) <= c.w && Math.Abs(c.y) <= c.w && Math.Abs(c.z) <= c.w;
		}
	}
}
