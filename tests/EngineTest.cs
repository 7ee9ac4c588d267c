using System;
using UnityEngine;
using Xunit;

// The engine state is global, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the engine stand-in and the scripts' static state before each test.
/// </summary>
public abstract class EngineTest
{
	protected EngineTest()
	{
		Host.Reset();
		click.turnOn = true;
		clickdetecting.destroyed = 0;
	}

	/// <summary>Registers empty scenes before the build index, the scene itself, and loads it.</summary>
	protected static void LoadAt(int index, string name, Action build)
	{
		for (int i = 0; i < index; i++) Host.AddScene("Scene" + i, () => { });
		Host.AddScene(name, build);
		Host.Load(name);
	}

	protected static T Make<T>(string name = "object") where T : Component, new() => new GameObject(name).AddComponent<T>();

	protected static Texture2D Art(string name) => new Texture2D { name = name };

	protected static AudioClip Clip(string name, float length = 1) => new AudioClip { name = name, length = length };

	/// <summary>A main camera at z -10 showing 10 world units of height.</summary>
	protected static GameObject MainCamera()
	{
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		return camera;
	}

	/// <summary>Clicks where the main camera shows this world position.</summary>
	protected static void ClickAt(Vector3 world)
	{
		Vector3 screen = Camera.main.WorldToScreenPoint(world);
		Host.Click(screen.x, screen.y);
	}
}
