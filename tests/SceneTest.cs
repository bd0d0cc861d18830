using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the engine's part for a test: a fresh engine, objects built inactive so their fields are
/// set before Awake, then woken together as a loaded scene is.
/// </summary>
public abstract class SceneTest
{
	readonly List<GameObject> asleep = new List<GameObject>();

	protected SceneTest()
	{
		Host.Reset();
		AllGUI.isSignedIn = false;
		PlayerCa.is_gameover = false;
		startsetting.is_game_start = false;
	}

	protected GameObject Make(string name, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.SetActive(false);
		asleep.Add(go);
		return go;
	}

	protected static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new()
	{
		var component = go.AddComponent<T>();
		set?.Invoke(component);
		return component;
	}

	/// <summary>Wakes what was built and runs the first frame, which calls Start.</summary>
	protected void Wake()
	{
		foreach (var go in asleep)
		{
			go.SetActive(true);
		}
		asleep.Clear();
		Host.Step();
	}

	protected static void Click(Component button, string message = "OnMouseUp")
	{
		button.SendMessage(message);
	}
}
