// Stand-in for Unity's engine (not rebuilt): sphere colliders, raycasts and the orthographic main camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// Every collider is a sphere of this radius (times the x scale) around its object.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public float radius = 0.5f;
		internal float reach => radius * transform.localScale.x;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public static class Physics
	{
		internal static List<Collider> Colliders() =>
			Engine.scene.Where(g => g.activeInHierarchy).Select(g => g.collider).Where(c => c != null && c.enabled).ToList();

		internal static bool Overlap(Collider c, Vector3 center, float radius) =>
			(c.transform.position - center).magnitude <= c.reach + radius;

		// The nearest collider on the ray (its direction of length 1), skipping layer 2 (Ignore Raycast).
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = default;
			foreach (Collider c in Colliders().Where(c => c.gameObject.layer != 2))
			{
				Vector3 to = c.transform.position - ray.origin;
				float along = Vector3.Dot(to, ray.direction);
				float miss = Vector3.Dot(to, to) - along * along;
				float r = c.reach;
				if (miss > r * r) continue;
				float distance = along - (float)Math.Sqrt(r * r - miss);
				if (distance >= 0 && distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, distance = distance };
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast(Ray ray, float maxDistance) => Raycast(ray, out _, maxDistance);

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) =>
			Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && Overlap(c, position, radius)).ToArray();
	}

	// Orthographic, 10 world units from the middle to each side (6.67 to the top); the screen is 960 x 640 pixels,
	// (0, 0) bottom-left.
	public class Camera : Behaviour
	{
		/// <summary>
		/// Fixed constants here, where Unity's pixelWidth and pixelHeight are properties of each
		/// camera that follow the screen.
		/// </summary>
		public const int pixelWidth = 960, pixelHeight = 640;
		const float unitsPerPixel = 20f / pixelWidth;

		public static Camera main =>
			Engine.scene.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		public static Camera mainCamera => main;

		public Vector3 ScreenToWorldPoint(Vector3 position) =>
			transform.position + new Vector3((position.x - pixelWidth / 2) * unitsPerPixel, (position.y - pixelHeight / 2) * unitsPerPixel, position.z);

		/// <summary>
		/// The ray always runs along +z from the screen point at the camera's own depth, whatever
		/// way the camera faces; Unity instead starts it at the near clip plane and aims it along
		/// the camera's forward direction.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y)), new Vector3(0, 0, 1));

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(d.x / unitsPerPixel + pixelWidth / 2, d.y / unitsPerPixel + pixelHeight / 2, d.z);
		}
	}
}
