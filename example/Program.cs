// Does the engine's part for the hoop: builds the scene, runs frames, and sends balls through it.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		throughhoop hoop = Build();
		Play(hoop, args);
		Play(hoop, "2");
		Console.WriteLine(FormattableString.Invariant($"score {Score.score}, spot {Spot(hoop)}, ball {newball.tempbasketball.gameObject.name}, launch ({newball.xvel}, {newball.yvel}, {newball.zvel}), level {Application.loadedLevelName}"));
	}

	// The scene as the editor wires it: each GameObject and AudioClip field gets an object of its own name.
	public static throughhoop Build()
	{
		GameObject hoopObject = new GameObject("hoop");
		hoopObject.AddComponent<AudioSource>();
		throughhoop hoop = hoopObject.AddComponent<throughhoop>();
		foreach (FieldInfo field in typeof(throughhoop).GetFields())
		{
			if (field.FieldType == typeof(GameObject))
			{
				field.SetValue(hoop, new GameObject(field.Name));
			}
			else if (field.FieldType == typeof(AudioClip))
			{
				field.SetValue(hoop, new AudioClip { name = field.Name });
			}
		}
		hoop.basketball = new GameObject("basketballprefab").AddComponent<Rigidbody>();
		hoop.flameball = new GameObject("flameball").AddComponent<Rigidbody>();
		hoop.ballempty = new Texture2D { name = "ballempty" };
		hoop.balltexture.AddComponent<GUITexture>();
		for (int i = 1; i <= 9; i++)
		{
			Cube(hoop, i).transform.position = new Vector3(i, 0, 0);
		}
		hoop.playercube.transform.localPosition = hoop.cube1.transform.position;
		Application.LoadLevel("levelone");
		hoop.Awake();
		return hoop;
	}

	public static GameObject Cube(throughhoop hoop, int i)
	{
		return (GameObject)typeof(throughhoop).GetField("cube" + i).GetValue(hoop);
	}

	// The cube that playercube stands on.
	public static string Spot(throughhoop hoop)
	{
		for (int i = 1; i <= 9; i++)
		{
			if (hoop.playercube.transform.localPosition == Cube(hoop, i).transform.position)
			{
				return "cube" + i;
			}
		}
		return null;
	}

	// in: a basketball enters the hoop; flame: a flame ball does; miss: a throw misses;
	// a number: that many seconds pass in quarter-second frames; any other word: a collider of that name enters.
	public static void Play(throughhoop hoop, params string[] words)
	{
		foreach (string word in words)
		{
			if (word == "miss")
			{
				throughhoop.flag++;
			}
			else if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			{
				for (float t = 0; t < seconds; t += 0.25f)
				{
					Time.Advance(0.25f);
					hoop.Update();
				}
			}
			else
			{
				// The engine names a spawned copy after its prefab, with "(Clone)" after it.
				string name = word == "in" ? hoop.basketball.gameObject.name + "(Clone)" : word == "flame" ? hoop.flameball.gameObject.name + "(Clone)" : word;
				hoop.StartCoroutine_Auto(hoop.OnTriggerEnter(new GameObject(name).AddComponent<Collider>()));
			}
		}
	}
}
