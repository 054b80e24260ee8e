/*
 * Checks that a second copy of an app or scene singleton loses its component within a frame. It
 * also checks that after a level load, only the app singleton keeps its instance and GameObject.
 */
using UnityEngine;
using Xunit;

public class KeptThing : AppSingleton<KeptThing>
{
}

public class SceneThing : SceneSingleton<SceneThing>
{
}

public class SingletonTests
{
	[Fact]
	public void ASecondInstanceLosesItsComponentAndOnlyTheAppSingletonSurvivesALoad()
	{
		Play.Load(in_level =>
		{
			new GameObject("Kept").AddComponent<KeptThing>();
			new GameObject("Scene").AddComponent<SceneThing>();
		});
		KeptThing kept = KeptThing.GetInstance();
		GameObject second = new GameObject("Second");
		second.AddComponent<KeptThing>();
		second.AddComponent<SceneThing>();
		// Destroy takes effect at the end of the frame, so a step is needed before the components
		// read as gone.
		Play.Step(1);
		Assert.Null(second.GetComponent<KeptThing>());
		Assert.Null(second.GetComponent<SceneThing>());
		Assert.NotNull(SceneThing.GetInstance());

		Play.Load();
		Assert.True(kept == KeptThing.GetInstance());
		Assert.True(GameObject.Find("Kept") != null);
		Assert.True(SceneThing.GetInstance() == null);
	}
}
