using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player afresh, as a new run of the game: the scripts' statics and the
// stored settings are cleared, and menuScene is loaded.
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		foreach (Type type in typeof(touchScript).Assembly.GetTypes())
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!field.IsInitOnly && !field.IsLiteral) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			}
		}
		PlayerPrefs.DeleteAll();
		Game.Start();
	}

	protected string Scene { get { return Application.loadedLevelName; } }

	protected bool Do(params string[] lines)
	{
		bool running = true;
		foreach (string line in lines) running = Game.Command(line, output);
		return running;
	}

	protected static T Find<T>() where T : Component
	{
		return Object.FindObjectsOfType<T>()[0];
	}

	protected static string TextOf(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	protected static Color ColourOf(string name)
	{
		return GameObject.Find(name).GetComponent<Renderer>().material.color;
	}

	// Runs frames until done holds, for at most the given seconds.
	protected void WaitFor(Func<bool> done, float seconds = 6)
	{
		for (float waited = 0; !done() && waited < seconds; waited += Game.Step) Do("wait 0.016");
		Assert.True(done());
	}
}
