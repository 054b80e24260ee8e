/*
 * Plays the example level's interactive pieces: the breakable toy behind the wall trigger, a
 * break-on-exit tile, the button with its hideable object and sliding platform, the see-saw
 * launcher, and the pushable box. The constructor loads the default level and caches both
 * characters. Control hands a character to human input so the axes drive it. Each test moves
 * characters by setting their positions, advances frames, and checks breaks, positions, velocities
 * and logged sounds.
 */
using UnityEngine;
using Xunit;

public class ToyTests
{
	private readonly GameObject m_little;
	private readonly GameObject m_big;

	public ToyTests()
	{
		Play.Load();
		m_little = Play.Get("Little");
		m_big = Play.Get("Big");
	}

	private void Control(GameObject in_character)
	{
		in_character.GetComponent<HumanMovingCharacterInput>().Activate();
	}

	[Fact]
	public void Fire1InsideTheWallTriggerBlastsEachBreakableToyOnceAndRemovesIt()
	{
		GameObject toy = Play.Get("BreakableToy");
		int breaks = 0;
		toy.GetComponent<BreakableToy>().OnBreakEvent += () => breaks++;
		Input.SetAxis("Fire1", 1.0f);
		// Fire1 held while Little stands outside the trigger breaks nothing.
		Play.Step(2);
		Assert.Equal(0, breaks);

		m_little.transform.position = new Vector3(-9.0f, 0.5f, 0.0f);
		Play.Step(10);
		// Fire1 stays held for all ten frames inside the trigger, yet the toy breaks only once.
		Assert.Equal(1, breaks);
		Assert.True(toy.transform.position.z > 4.0f);
		Assert.Equal(new[] { "EXPLOSION" }, Play.Sounds());
		// The broken toy stays for the next 220 frames and is gone within the 30 after that.
		Play.Step(220);
		Assert.False(toy == null);
		Play.Step(30);
		Assert.True(toy == null);
	}

	[Fact]
	public void LeavingContactWithAnOnExitBreakToyPushesItByExitForceAndRemovesIt()
	{
		GameObject tile = new GameObject("Tile");
		tile.transform.position = new Vector3(5.0f, 0.5f, -5.0f);
		tile.AddComponent<BoxCollider>();
		OnExitBreakToy toy = tile.AddComponent<OnExitBreakToy>();
		// The Rigidbody comes with the toy component, since only a collider was added by hand.
		// Gravity is off so that the velocity read below comes only from the break.
		tile.GetComponent<Rigidbody>().useGravity = false;
		int breaks = 0;
		toy.OnBreakEvent += () => breaks++;
		m_little.transform.position = new Vector3(4.0f, 0.5f, -5.0f);
		Play.Step(5);
		Assert.Equal(0, breaks);

		// Moving Little from x 4 to x 2 ends its contact with the tile at x 5, and one frame later
		// the tile has broken.
		m_little.transform.position = new Vector3(2.0f, 0.5f, -5.0f);
		Play.Step(1);
		Assert.Equal(1, breaks);
		Play.Near(Vector3.down, tile.GetComponent<Rigidbody>().velocity);
		Play.Step(240);
		Assert.True(tile == null);
	}

	[Fact]
	public void TheButtonHidesItsHideableAndSlidesItsPlatformOnce()
	{
		// The platform stands on a shelf 2 up: its positions are the shelf's own.
		Play.Load(in_level =>
		{
			Level.Build(in_level);
			GameObject shelf = new GameObject("Shelf");
			shelf.transform.position = new Vector3(0.0f, 2.0f, 0.0f);
			Play.Get("SlideablePlatform").transform.SetParent(shelf.transform);
		});
		GameObject platform = Play.Get("SlideablePlatform");
		Play.Near(new Vector3(10.0f, 2.1f, 4.0f), platform.transform.position);
		Play.Get("Little").transform.position = new Vector3(9.0f, 0.5f, 0.0f);
		// Little at (9, 0.5, 0) presses the button, and the slide sound is logged before the
		// button sound.
		Play.Step(2);

		Assert.False(Play.Get("HideableObject").activeSelf);
		Assert.Equal(new[] { "SLIDE", "BUTTON" }, Play.Sounds());
		Play.Step(60);
		Assert.InRange(platform.transform.position.x, 12.0f, 15.5f);
		Play.Step(120);
		Play.Near(new Vector3(16.0f, 2.1f, 4.0f), platform.transform.position, 1e-4f);
		// No new sounds after 180 frames: the button acts once and the platform comes to rest at x
		// 16.
		Assert.Equal(new[] { "SLIDE", "BUTTON" }, Play.Sounds());
	}

	[Fact]
	public void ALauncherEnteringTheSeeSawLaunchesTheSeatedOneAirStunnedUntilItLands()
	{
		GameObject plank = Play.Get("Plank");
		m_little.transform.position = new Vector3(-10.0f, 0.5f, -12.0f);
		Play.Step(2);
		m_little.transform.position = new Vector3(-1.0f, 0.5f, 0.0f);
		Play.Step(2);
		m_big.transform.position = new Vector3(-10.0f, 0.5f, -6.6f);
		// Big entering the launcher spot with nobody seated tips the plank to 20 degrees but logs
		// no sound.
		Play.Step(30);
		Assert.Empty(Play.Sounds());
		Assert.Equal(20.0f, plank.transform.localRotation.eulerAngles.x, 3);

		m_big.transform.position = new Vector3(-10.0f, 0.5f, 0.0f);
		m_little.transform.position = new Vector3(-10.0f, 0.5f, -12.0f);
		Play.Step(2);
		m_big.transform.position = new Vector3(-10.0f, 0.5f, -6.6f);
		Play.Step(2);
		// While the launch carries Little, it is parented to the seat and its collisions are off.
		Assert.Equal(Play.Get("Seat").transform, m_little.transform.parent);
		Assert.False(m_little.GetComponent<Rigidbody>().detectCollisions);
		Play.Step(16);
		Play.Near(new Vector3(-10.0f, 1.5f, -12.0f), m_little.transform.position);

		Play.Step(8);
		// 24 frames after Big entered, Little is released from the seat and collides again.
		Assert.Null(m_little.transform.parent);
		Assert.True(m_little.GetComponent<Rigidbody>().detectCollisions);
		Assert.Equal(new[] { "SEESAW", "LAUNCH" }, Play.Sounds());
		Control(m_little);
		Input.SetAxis("Horizontal", 1.0f);
		Play.Step(1);
		// Horizontal held at 1 adds nothing along x while Little is airborne, so its velocity
		// stays in the y-z plane.
		Play.Near(new Vector3(0.0f, 7.07f, 7.07f), m_little.GetComponent<Rigidbody>().velocity, 0.4f);
		Play.Step(20);
		Assert.Equal(340.0f, plank.transform.localRotation.eulerAngles.x, 3);
		Assert.Equal(0.0f, m_little.transform.localRotation.eulerAngles.x, 3);
		Play.Step(80);
		// After landing, the same input now drives Little at 5 units along x.
		Play.Near(new Vector3(5.0f, 0.0f, 0.0f), m_little.GetComponent<Rigidbody>().velocity);
		Assert.True(m_little.transform.position.z > -4.0f);

		m_big.transform.position = new Vector3(-10.0f, 0.5f, 0.0f);
		Input.SetAxis("Horizontal", 0.0f);
		m_little.transform.position = new Vector3(-10.0f, 0.5f, -12.0f);
		Play.Step(20);
		// With Little seated again, the plank is back at 20 degrees, and Big's second entry
		// launches it again.
		Assert.Equal(20.0f, plank.transform.localRotation.eulerAngles.x, 3);
		m_big.transform.position = new Vector3(-10.0f, 0.5f, -6.6f);
		Play.Step(30);
		Assert.Equal(new[] { "SEESAW", "LAUNCH", "SEESAW", "LAUNCH" }, Play.Sounds());
	}

	[Fact]
	public void OnlyAPusherRunningIntoTheBoxMovesItAway()
	{
		GameObject box = Play.Get("PushableObject");
		// Each character in turn runs at the box along -z for 60 frames and is then moved away.
		// The box is expected at one exact spot afterwards.
		foreach (GameObject character in new[] { m_little, m_big })
		{
			character.transform.position = new Vector3(10.0f, 0.5f, -8.99f);
			Control(character);
			Input.SetAxis("Vertical", -1.0f);
			Play.Step(60);
			character.transform.position = new Vector3(0.0f, 0.5f, 0.0f);
			Play.Step(1);
		}
		Play.Near(new Vector3(10.0f, 0.5f, -10.01f), box.transform.position, 1e-3f);
	}
}
