using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part: builds the level as a Unity scene would hold it, each item apart on one floor.
/// </summary>
public static class Level
{
	/// <summary>
	/// Every object the last build made, by name, inactive ones too.
	/// </summary>
	public static readonly Dictionary<string, GameObject> s_objects = new Dictionary<string, GameObject>();

	public static void Build(int in_levelIndex)
	{
		s_objects.Clear();
		GameObject canvas = Make("Canvas", null);
		GameUIController ui = canvas.AddComponent<GameUIController>();
		ui.m_startUI = Make("StartUI", canvas);
		ui.m_restartUI = Make("RestartUI", canvas);
		ui.m_winUI = Make("WinUI", canvas);
		ui.m_restartUI.SetActive(false);
		ui.m_winUI.SetActive(false);

		Make("GameController", null).AddComponent<GameController>();
		AudioController audio = Make("Audio", null).AddComponent<AudioController>();
		audio.m_clips = Array.ConvertAll((AudioController.AudioState[])Enum.GetValues(typeof(AudioController.AudioState)), state => AudioClip.Create(state.ToString(), 44100, 1, 44100, false));
		Make("Camera", null).AddComponent<CameraSystem>().transform.position = new Vector3(0.0f, 10.0f, -10.0f);
		MakeBox("Floor", null, new Vector3(0.0f, -0.5f, 0.0f), new Vector3(40.0f, 1.0f, 40.0f), false);

		GameObject little = MakeCharacter("Little", new Vector3(-1.0f, 0.5f, 0.0f));
		little.AddComponent<BreakComponent>();
		little.AddComponent<InteractableComponent>();
		little.AddComponent<SeeSawLaunchable>();
		GameObject big = MakeCharacter("Big", new Vector3(1.0f, 0.5f, 0.0f));
		big.AddComponent<SeeSawLauncher>();
		big.AddComponent<Pusher>();

		MakeBox("Objective", null, new Vector3(0.0f, 1.0f, 10.0f), new Vector3(4.0f, 2.0f, 4.0f), true).AddComponent<Objective>();
		MakeBox("BreakableWall", null, new Vector3(-10.0f, 1.0f, 0.0f), new Vector3(2.0f, 2.0f, 4.0f), true).AddComponent<BreakableWall>();
		GameObject breakableToy = MakeBox("BreakableToy", null, new Vector3(-10.0f, 0.5f, 3.0f), Vector3.one, false);
		breakableToy.AddComponent<BreakableToy>();
		breakableToy.AddComponent<FallDetector>();

		InteractableToy button = MakeBox("Button", null, new Vector3(10.0f, 0.5f, 0.0f), new Vector3(2.0f, 1.0f, 2.0f), true).AddComponent<InteractableToy>();
		SlideablePlatform platform = MakeBox("SlideablePlatform", null, Vector3.zero, new Vector3(2.0f, 0.2f, 2.0f), false).AddComponent<SlideablePlatform>();
		platform.interactableToy = button;
		platform.startPosition = new Vector3(10.0f, 0.1f, 4.0f);
		platform.endPosition = new Vector3(16.0f, 0.1f, 4.0f);
		MakeBox("HideableObject", null, new Vector3(10.0f, 1.0f, -3.0f), new Vector3(2.0f, 2.0f, 0.5f), false).AddComponent<HideableObject>().interactableToy = button;

		GameObject seeSaw = MakeBox("SeeSaw", null, new Vector3(-10.0f, 0.5f, -10.0f), new Vector3(3.0f, 1.0f, 6.0f), true);
		seeSaw.AddComponent<SeeSaw>();
		Make("Plank", seeSaw).transform.localPosition = Vector3.zero;
		MakeBox("Seat", seeSaw, new Vector3(-10.0f, 1.5f, -12.0f), new Vector3(1.2f, 2.0f, 1.2f), true).AddComponent<SeeSawSeat>();

		MakeBox("PushableObject", null, new Vector3(10.0f, 0.5f, -10.0f), Vector3.one, false).AddComponent<PushableObject>();
	}

	private static GameObject Make(string in_name, GameObject in_parent)
	{
		GameObject gameObject = new GameObject(in_name);
		if (in_parent != null)
		{
			gameObject.transform.SetParent(in_parent.transform);
		}
		s_objects[in_name] = gameObject;
		return gameObject;
	}

	private static GameObject MakeBox(string in_name, GameObject in_parent, Vector3 in_position, Vector3 in_size, bool in_isTrigger)
	{
		GameObject gameObject = Make(in_name, in_parent);
		gameObject.transform.position = in_position;
		BoxCollider collider = gameObject.AddComponent<BoxCollider>();
		collider.size = in_size;
		collider.isTrigger = in_isTrigger;
		return gameObject;
	}

	private static GameObject MakeCharacter(string in_name, Vector3 in_position)
	{
		GameObject character = MakeBox(in_name, null, in_position, Vector3.one, false);
		character.AddComponent<HumanMovingCharacterInput>();
		character.AddComponent<FallDetector>();
		character.AddComponent<Animator>();
		character.AddComponent<AnimationComponent>().animationTransionNames = new string[] { "Walk", "Idle", "Jump", "Punch", "Die" };
		return character;
	}
}
