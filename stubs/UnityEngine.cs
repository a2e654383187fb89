// Plain stand-in for the Unity engine, which is not rebuilt here: only the members that the
// scripts call, plus Time.Advance, which moves simulated game time on for the host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class GameObject : Object
	{
		private readonly List<Component> components = new List<Component>();

		public bool active = true;

		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		// Nothing is parented, so local and world position are one value.
		public Vector3 localPosition
		{
			get { return position; }
			set { position = value; }
		}

		public Vector3 eulerAngles;
	}

#pragma warning disable 660, 661
	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		// Approximate, as the engine's is: positions closer than 1e-5 are equal.
		public static bool operator ==(Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return dx * dx + dy * dy + dz * dz < 1e-10f;
		}

		public static bool operator !=(Vector3 a, Vector3 b)
		{
			return !(a == b);
		}
	}
#pragma warning restore 660, 661

	public class Rigidbody : Component
	{
	}

	public class Collider : Component
	{
	}

	public class AudioClip : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class GUITexture : Component
	{
		public Texture2D texture;
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine(clip.name);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		// A level change ends the old scene's pending coroutines and invokes.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Console.WriteLine(name);
			Time.pending.Clear();
		}
	}

	public static class Time
	{
		private static float now;

		internal static readonly List<(float due, Action run)> pending = new List<(float, Action)>();

		internal static void Schedule(float delay, Action run)
		{
			pending.Add((now + delay, run));
		}

		// Moves game time on by seconds, running what falls due in order of due time, then of scheduling.
		public static void Advance(float seconds)
		{
			float end = now + seconds;
			while (true)
			{
				int next = -1;
				for (int i = 0; i < pending.Count; i++)
				{
					if (pending[i].due <= end && (next < 0 || pending[i].due < pending[next].due))
					{
						next = i;
					}
				}
				if (next < 0)
				{
					break;
				}
				Action run = pending[next].run;
				now = pending[next].due;
				pending.RemoveAt(next);
				run();
			}
			now = end;
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		// Runs the routine to its next yield, and resumes it once each WaitForSeconds has passed.
		public void StartCoroutine_Auto(IEnumerator routine)
		{
			if (routine.MoveNext() && routine.Current is WaitForSeconds wait)
			{
				Time.Schedule(wait.seconds, () => StartCoroutine_Auto(routine));
			}
		}

		public void Invoke(string methodName, float time)
		{
			Time.Schedule(time, () => GetType().GetMethod(methodName).Invoke(this, null));
		}
	}
}
