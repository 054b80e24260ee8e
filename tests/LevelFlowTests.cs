/*
 * Drives the example level through its game flow: starting, walking, swapping characters, winning,
 * losing, and moving between levels. xUnit builds a new instance for each test, so the constructor
 * reloads level 0 before every test and caches the canvas controller and both characters. Each
 * test sends input through the UI controller, the GameController singleton or the axes. It then
 * advances whole 1/60 s frames with Play.Step and checks objects, control flags and the sounds
 * logged since the load.
 */
using UnityEngine;
using Xunit;

public class LevelFlowTests
{
	private readonly GameUIController m_ui;
	private readonly GameObject m_little;
	private readonly GameObject m_big;

	public LevelFlowTests()
	{
		Play.Load();
		m_ui = Play.Get("Canvas").GetComponent<GameUIController>();
		m_little = Play.Get("Little");
		m_big = Play.Get("Big");
	}

	/// <summary>
	/// A character counts as in control when its human input component reports itself active.
	/// </summary>
	private bool HasControl(GameObject in_character)
	{
		return in_character.GetComponent<HumanMovingCharacterInput>().IsActive();
	}

	/// <summary>
	/// The camera heads toward this point: the character's position plus its controller's camera
	/// offset.
	/// </summary>
	private Vector3 CameraGoal(GameObject in_character)
	{
		return in_character.transform.position + in_character.GetComponent<MovingCharacterController>().m_cameraOffset;
	}

	[Fact]
	public void StartHidesTheUiGivesLittleControlAndMovesTheCameraOverOneSecond()
	{
		Assert.False(HasControl(m_little));
		m_ui.OnStartButtonClicked();

		Assert.False(Play.Get("StartUI").activeInHierarchy);
		Assert.True(HasControl(m_little));
		Assert.False(HasControl(m_big));
		Assert.Equal(new[] { "START" }, Play.Sounds());
		Play.Step(30);
		// At 30 frames, half a second, the camera is still more than one unit from its goal, so
		// the move is not instant.
		Assert.True((CameraGoal(m_little) - Play.Get("Camera").transform.position).magnitude > 1.0f);
		Play.Step(30);
		Play.Near(CameraGoal(m_little), Play.Get("Camera").transform.position);
	}

	[Fact]
	public void TheAxesWalkOnlyTheCharacterInControl()
	{
		m_ui.OnStartButtonClicked();
		Input.SetAxis("Horizontal", 0.5f);
		Input.SetAxis("Vertical", 1.0f);
		Play.Step(60);

		// With Horizontal 0.5 and Vertical 1.0 held for 60 frames, only Little moves, and Big
		// stays where the level placed it.
		Play.Near(new Vector3(1.5f, 0.5f, 5.0f), m_little.transform.position, 0.1f);
		Play.Near(new Vector3(1.0f, 0.5f, 0.0f), m_big.transform.position);
	}

	[Fact]
	public void SwapHandsControlBackAndForthAndStopsTheOneLeft()
	{
		m_ui.OnStartButtonClicked();
		Input.SetAxis("Vertical", 1.0f);
		Play.Step(1);
		// The swap comes one frame into the walk, so Little is mid-stride, and this position must
		// still hold 60 frames later.
		GameController.GetInstance().SwapActiveCharacter();
		Vector3 littleStop = m_little.transform.position;
		Play.Step(60);

		Assert.True(HasControl(m_big));
		Assert.False(HasControl(m_little));
		Play.Near(littleStop, m_little.transform.position, 0.1f);
		Play.Near(CameraGoal(m_big), Play.Get("Camera").transform.position);
		GameController.GetInstance().SwapActiveCharacter();
		Assert.True(HasControl(m_little));
		Assert.Equal(new[] { "START", "SWAP", "SWAP" }, Play.Sounds());
	}

	[Fact]
	public void BothCharactersInTheObjectiveWin()
	{
		m_ui.OnStartButtonClicked();
		m_little.transform.position = new Vector3(0.0f, 0.5f, 10.0f);
		Play.Step(2);
		Assert.False(Play.Get("WinUI").activeInHierarchy);
		m_big.transform.position = new Vector3(1.0f, 0.5f, 10.0f);
		// With only Little in the objective, no win shows; two frames after Big also arrives, the
		// win UI appears.
		Play.Step(2);

		Assert.True(Play.Get("WinUI").activeInHierarchy);
		Assert.False(HasControl(m_little));
		Assert.True(m_little.GetComponent<Animator>().GetBool("Idle"));
		Assert.True(m_big.GetComponent<Animator>().GetBool("Idle"));
		Assert.Equal(new[] { "START", "WIN" }, Play.Sounds());
	}

	[Fact]
	public void ACharacterFallingBelowTheKillHeightLosesAndOtherObjectsAreOnlyRemoved()
	{
		m_ui.OnStartButtonClicked();
		GameObject toy = Play.Get("BreakableToy");
		toy.transform.position = new Vector3(0.0f, -99.0f, -30.0f);
		Play.Step(30);
		// Unity's == reports a destroyed object as null, so this checks that the toy was removed.
		Assert.True(toy == null);
		Assert.False(Play.Get("RestartUI").activeInHierarchy);

		m_little.transform.position = new Vector3(30.0f, 0.5f, 0.0f);
		Play.Step(300);
		// m_little still refers to the destroyed character, which compares equal to null.
		Assert.True(m_little == null);
		Assert.True(Play.Get("RestartUI").activeInHierarchy);
		Assert.True(m_big.GetComponent<Animator>().GetBool("Die"));
		Assert.Equal(new[] { "START", "LOSE" }, Play.Sounds());
	}

	[Fact]
	public void RestartReloadsTheLevelAndNextLoadsTheFollowingOne()
	{
		m_ui.OnRestartButtonClicked();
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(m_little == null);
		Assert.True(Play.Get("StartUI").activeInHierarchy);

		// The canvas is fetched again because m_ui belonged to the scene that the restart
		// replaced.
		Play.Get("Canvas").GetComponent<GameUIController>().OnNextLevelButtonClicked();
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("Little"));
	}
}
