using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene is static: one test at a time, each from a fresh level.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays a level as the example does: loads it, runs frames of 1/60 s and reads the log.
/// </summary>
public static class Play
{
	private static StringWriter s_log = new StringWriter();

	/// <summary>
	/// Loads a level from in_builder (the example's level by default) and runs its first frame.
	/// </summary>
	public static void Load(Action<int> in_builder = null)
	{
		foreach (string axis in new[] { "Horizontal", "Vertical", "Fire1" })
		{
			Input.SetAxis(axis, 0.0f);
		}
		s_log = new StringWriter();
		Console.SetOut(s_log);
		Application.levelBuilder = in_builder ?? Level.Build;
		Application.LoadLevel(0);
		Step(1);
	}

	public static void Step(int in_frames)
	{
		for (int i = 0; i < in_frames; i++)
		{
			Engine.Step(1.0f / 60.0f);
		}
	}

	public static GameObject Get(string in_name)
	{
		return Level.s_objects[in_name];
	}

	public static string Log()
	{
		return s_log.ToString();
	}

	/// <summary>
	/// The clips played since the level loaded, in order.
	/// </summary>
	public static string[] Sounds()
	{
		const string k_prefix = "AudioSource: playing ";
		return Log().Split('\n').Where(line => line.StartsWith(k_prefix)).Select(line => line.Substring(k_prefix.Length).Trim()).ToArray();
	}

	public static void Near(Vector3 in_expected, Vector3 in_actual, float in_tolerance = 0.01f)
	{
		Assert.True((in_expected - in_actual).magnitude <= in_tolerance, string.Format("expected {0}, got {1}", in_expected, in_actual));
	}
}
