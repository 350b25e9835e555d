using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as a new process would: own data folder, clean host, store and RenlatiaLife state.
public static class TestGame
{
	private static string _dir;

	/// <summary>
	/// Each call gets a new GUID folder and deletes the previous one, so no test reads save files
	/// left by another. RENLATIA_DATA points the game at that folder.
	/// </summary>
	public static void Fresh()
	{
		if (_dir != null && Directory.Exists(_dir))
		{
			Directory.Delete(_dir, true);
		}
		_dir = Path.Combine(Path.GetTempPath(), "renlatia-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(_dir);
		Environment.SetEnvironmentVariable("RENLATIA_DATA", _dir);
		Clear();
	}

	// Runs the player's commands and returns what they printed.
	public static string Run(params string[] commands)
	{
		// Stripping carriage returns lets asserts that look for "\n" pass whatever line endings
		// the output uses.
		return string.Concat(commands.Select(Player.Execute)).Replace("\r", "");
	}

	public static void Restart(string scene)
	{
		// Only in-memory state is cleared here. The data folder is kept, so the next start reads
		// whatever the last run saved.
		Clear();
		Player.Start(scene);
	}

	private static void Clear()
	{
		Host.Reset();
		Store.Reset();
		var type = typeof(RenlatiaLife);
		foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		{
			// Constants and readonly fields are left alone. Every other static goes back to its
			// default, then the static initializer runs again to restore its starting values.
			if (!f.IsLiteral && !f.IsInitOnly)
			{
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			}
		}
		if (type.TypeInitializer != null)
		{
			type.TypeInitializer.Invoke(null, null);
		}
	}
}
