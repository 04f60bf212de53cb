// Stand-in for Unity's Transform and RectTransform: position, scale and a z rotation in a
// parent/child hierarchy (2D: rotation about z only).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 local;
		float angle;

		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localPosition { get => local; set => local = value; }
		public Vector3 position
		{
			get => parent == null ? local : parent.TransformPoint(local);
			set => local = parent == null ? value : parent.InverseTransformPoint(value);
		}
		public Quaternion localRotation { get => Quaternion.Euler(0, 0, angle); set => angle = Normal(value.z); }
		public Vector3 localEulerAngles { get => new Vector3(0, 0, angle); set => angle = Normal(value.z); }
		public Transform parent => parentTransform;
		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// The x and y angles are ignored here; Unity rotates about all three axes.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) => angle = Normal(angle + zAngle);
		public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			var world = position;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays) position = world;
		}

		internal float worldAngle => (parent == null ? 0 : parent.worldAngle) + angle;
		internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Vector3 TransformPoint(Vector3 point)
		{
			var scaled = Vector3.Scale(lossyScale, point);
			return position + Turn(scaled, worldAngle);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			var s = lossyScale;
			var v = Turn(point - position, -worldAngle);
			return new Vector3(Over(v.x, s.x), Over(v.y, s.y), Over(v.z, s.z));
		}

		static float Over(float a, float b) => b == 0 ? 0 : a / b;

		static Vector3 Turn(Vector3 v, float degrees)
		{
			if (degrees % 360 == 0) return v;
			double r = degrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
			return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
		}

		internal static float Normal(float degrees)
		{
			degrees %= 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}
	}

	public class RectTransform : Transform
	{
	}
}
