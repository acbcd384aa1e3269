using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts on a clean engine and plays the host's part: scenes, frames, keys, contacts.</summary>
public abstract class EngineTest
{
	protected EngineTest () => Engine.Reset ();

	/// <summary>Registers the scene's builder, loads it and runs its first frame.</summary>
	protected static T Load<T> (int buildIndex, Func<T> builder)
	{
		T made = default;
		Engine.AddScene (buildIndex, () => made = builder ());
		Engine.LoadScene (buildIndex);
		Engine.Frame (0.02f);
		return made;
	}

	protected static void Press (KeyCode key)
	{
		Engine.Press (key);
		Engine.Frame (0.02f);
	}

	/// <summary>What the action prints, as the log would show it.</summary>
	protected static string Printed (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return log.ToString ();
	}

	protected static int Count (string name) => Engine.objects.Count (o => o.name == name);
}
