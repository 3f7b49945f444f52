// Unity engine stand-in: UnityEngine.Camera and CameraClearFlags (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	// Keeps its settings and projects points for real (perspective, over the screen or its target texture); Render draws nothing.
	public class Camera : Behaviour
	{
		static readonly List<Camera> cameras = new List<Camera>();

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
		public RenderTexture targetTexture { get; set; }

		internal override void Attach(GameObject go) { base.Attach(go); cameras.Add(this); }

		// The first enabled camera tagged MainCamera, else the first enabled camera.
		public static Camera main
		{
			get
			{
				cameras.RemoveAll(c => c.destroyed);
				Camera first = null;
				foreach (Camera c in cameras)
				{
					if (c.gameObject == null || !c.isActiveAndEnabled) continue;
					if (c.CompareTag("MainCamera")) return c;
					if (first == null) first = c;
				}
				// Unity gives null when no enabled camera is tagged MainCamera; falling back to
				// any enabled camera is this stub's own behaviour.
				return first;
			}
		}

		int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
		float TanHalfFov { get { return MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		float Aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float t = TanHalfFov;
			return new Vector3(p.x / (p.z * t * Aspect) * 0.5f + 0.5f, p.y / (p.z * t) * 0.5f + 0.5f, p.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float t = TanHalfFov, z = position.z;
			Vector3 p = new Vector3((position.x * 2f - 1f) * z * t * Aspect, (position.y * 2f - 1f) * z * t, z);
			return transform.position + transform.rotation * p;
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
		}

		// Copies the other camera's settings, and its transform and layer, as Unity does.
		public void CopyFrom(Camera other)
		{
			fieldOfView = other.fieldOfView; nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane;
			clearFlags = other.clearFlags; backgroundColor = other.backgroundColor; targetTexture = other.targetTexture;
			transform.position = other.transform.position; transform.rotation = other.transform.rotation;
			gameObject.layer = other.gameObject.layer;
		}

		public void Render() { }
	}
}
