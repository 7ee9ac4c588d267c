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
}
