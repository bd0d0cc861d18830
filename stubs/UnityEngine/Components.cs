// Stand-in for the Unity 4 engine, not Unity's code: the built-in components, art and physics
// types the scripts use. Nothing is drawn or heard: each keeps the state that the scripts set and
// read. Physics messages reach the scripts from the host through SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	public class Texture2D : Object
	{
	}

	public class AudioClip : Object { }

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			return pixelInset.Contains(screenPosition);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1f;
		public bool isPlaying;
		/// <summary>The clip last played as a one-shot.</summary>
		public AudioClip lastOneShot;

		/// <summary>As in Unity, a disabled source does not start.</summary>
		public void Play() { isPlaying = isPlaying || enabled; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		[NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out var value) && value; }
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Material(string name)
		{
			this.name = name;
		}

		/// <summary>A copy named as Unity names a renderer's own instance.</summary>
		public Material(Material source) : this(source.name + " (Instance)")
		{
			color = source.color;
		}

		/// <summary>Only the main colour, "_Color", is kept.</summary>
		public void SetColor(string propertyName, Color value)
		{
			if (propertyName == "_Color")
			{
				color = value;
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = { new Material("Default-Diffuse") };
		[NonSerialized] Material[] instances;

		/// <summary>This renderer's own copies of its shared materials, made on first use.</summary>
		public Material[] materials
		{
			get { return instances ?? (instances = sharedMaterials.Select(m => new Material(m)).ToArray()); }
		}

		public Material material { get { return materials[0]; } }
	}

	public class TrailRenderer : Renderer { }

	public class Camera : Behaviour
	{
		float? fixedAspect;
		public float fieldOfView = 60f;

		/// <summary>The first active enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.camera).FirstOrDefault(c => c && c.enabled); }
		}

		public float aspect
		{
			get { return fixedAspect ?? (float)Screen.width / Screen.height; }
			set { fixedAspect = value; }
		}

		/// <summary>A perspective ray from the camera through the screen point.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			var halfHeight = MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			var x = (2f * position.x / Screen.width - 1f) * halfHeight * aspect;
			var y = (2f * position.y / Screen.height - 1f) * halfHeight;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint(float distance)
		{
			return origin + direction * distance;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;

		public Rigidbody rigidbody { get { return collider ? collider.attachedRigidbody : null; } }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled box collider of the scene that the ray meets; boxes stay axis-aligned.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			var nearest = float.PositiveInfinity;
			foreach (var box in Host.Live().SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled))
			{
				var scale = box.transform.localScale;
				var center = box.transform.position + box.center;
				var half = new Vector3(MathF.Abs(box.size.x * scale.x), MathF.Abs(box.size.y * scale.y), MathF.Abs(box.size.z * scale.z)) * 0.5f;
				float enter = 0f, exit = float.PositiveInfinity;
				for (var axis = 0; axis < 3; axis++)
				{
					var o = Axis(ray.origin, axis) - Axis(center, axis);
					var d = Axis(ray.direction, axis);
					var h = Axis(half, axis);
					if (MathF.Abs(d) < 1e-8f)
					{
						if (MathF.Abs(o) > h)
						{
							exit = -1f;
						}
						continue;
					}
					var t1 = (-h - o) / d;
					var t2 = (h - o) / d;
					enter = MathF.Max(enter, MathF.Min(t1, t2));
					exit = MathF.Min(exit, MathF.Max(t1, t2));
				}
				if (enter <= exit && enter < nearest)
				{
					nearest = enter;
					hit = new RaycastHit { point = ray.GetPoint(enter), distance = enter, collider = box };
				}
			}
			return hit.collider != null;
		}

		static float Axis(Vector3 v, int axis)
		{
			return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		public Rigidbody attachedRigidbody { get { return gameObject.rigidbody; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		/// <summary>Set by the host: no wheel turns here.</summary>
		public float rpm;
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
		public Collision2D(Collider2D collider)
		{
			this.collider = collider;
		}

		public Collider2D collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public float drag;
		public Vector3 centerOfMass;
		bool sleeping;

		public void Sleep() { sleeping = true; }
		public bool IsSleeping() { return sleeping; }

		/// <summary>A force over one physics step: the velocity changes by force / mass * fixedDeltaTime.</summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			velocity += force / mass * Time.fixedDeltaTime;
			sleeping = false;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1f;

		/// <summary>A force over one physics step: the velocity changes by force / mass * fixedDeltaTime.</summary>
		public void AddForce(Vector2 force)
		{
			velocity += force / mass * Time.fixedDeltaTime;
		}
	}
}
