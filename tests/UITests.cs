/*
 * Builds a level with a sprite-set icon, a progress bar and an animated character, then checks how
 * each UI helper shows its data. The sprite setter loads sprites by atlas path and key. The
 * progress bar clamps its value, anchors a fill rect and tweens over frames. The animation
 * component maps states to the trigger names listed on it. Failures are checked through the
 * messages written to the log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UITests
{
	private UISpriteSetter m_spriteSetter;
	private UIProgressBar m_bar;
	private AnimationComponent m_animation;

	public UITests()
	{
		Play.Load(in_level =>
		{
			GameObject icon = new GameObject("Icon");
			// The pivot setter sits beside the sprite setter, and the pivot check below expects
			// the sprite's pivot on the rect.
			icon.AddComponent<UIPivotSetter>();
			m_spriteSetter = icon.AddComponent<UISpriteSetter>();
			m_spriteSetter.m_atlasFilePath = "UI/Icons";
			m_spriteSetter.m_spriteKey = "wide";
			m_spriteSetter.m_setNativeSize = true;
			RectTransform rect = (RectTransform)icon.transform;
			rect.pivot = Vector2.zero;
			rect.localPosition = new Vector3(3.0f, 4.0f, 0.0f);

			m_bar = new GameObject("Bar").AddComponent<UIProgressBar>();
			m_bar.m_fillRect = new GameObject("Fill").AddComponent<RectTransform>();

			GameObject character = new GameObject("Character");
			character.AddComponent<Animator>();
			m_animation = character.AddComponent<AnimationComponent>();
			m_animation.animationTransionNames = new[] { "Walk", "Idle", "", "Punch", "Die" };
		});
	}

	[Fact]
	public void TheSpriteSetterShowsTheAtlasSpriteAtItsNativeSizeWithTheSpritesPivot()
	{
		Image image = m_spriteSetter.GetComponent<Image>();
		RectTransform rect = (RectTransform)image.transform;
		Assert.Equal("wide", image.sprite.name);
		Assert.Equal(new Vector2(64.0f, 32.0f), rect.sizeDelta);
		Assert.Equal(new Vector2(0.5f, 0.5f), rect.pivot);
		// The rect stays in place: its corner at (3, 4) is now half its size from the pivot.
		Play.Near(new Vector3(35.0f, 20.0f, 0.0f), rect.localPosition);

		m_spriteSetter.SetSprite("square");
		Assert.Equal(new Vector2(16.0f, 16.0f), rect.sizeDelta);
		// An unknown key leaves the current sprite in place and logs the key.
		m_spriteSetter.SetAtlasAndSprite("UI/Icons", "missing");
		Assert.Equal("square", image.sprite.name);
		Assert.Contains("Missing sprite key: missing", Play.Log());
		Assert.False(UIAtlasResource.Load("UI/None").HasValue());

		m_spriteSetter.ShowSprite(false);
		m_spriteSetter.SetAlpha(0.25f);
		Assert.False(image.enabled);
		Assert.Equal(new Color(1.0f, 1.0f, 1.0f, 0.25f), image.color);
	}

	[Fact]
	public void TheProgressBarClampsAndFillsAlongItsAxis()
	{
		m_bar.SetProgress(1.3f);
		Assert.Equal(1.0f, m_bar.GetProgress());
		m_bar.SetProgress(0.25f);
		// Horizontal fill sets only anchorMax.x to the progress. Vertical fill sets only y, where
		// -1.0 clamps to 0.
		Assert.Equal(new Vector2(0.25f, 1.0f), m_bar.m_fillRect.anchorMax);
		m_bar.m_fillStyle = UIProgressBar.FillStyle.VERTICAL;
		m_bar.SetProgress(-1.0f);
		Assert.Equal(new Vector2(1.0f, 0.0f), m_bar.m_fillRect.anchorMax);

		m_bar.SetText("Loading");
		Assert.Contains("No Text reference found", Play.Log());
		m_bar.m_text = new GameObject("Label").AddComponent<Text>();
		m_bar.SetText("Loading");
		Assert.Equal("Loading", m_bar.m_text.text);
	}

	[Fact]
	public void TweenToProgressEasesInOutCubicAfterItsDelayThenCompletes()
	{
		bool completed = false;
		m_bar.TweenToProgress(0.0f, 1.0f, 1.0f, 0.5f, () => completed = true);
		Play.Step(29);
		Assert.Equal(0.0f, m_bar.GetProgress());
		Play.Step(16);
		// The 0.5 s delay is 30 frames. At 45 frames the tween is 0.25 s into its 1 s run, and
		// ease-in-out cubic gives 4 × 0.25³ = 0.0625.
		Assert.Equal(0.0625f, m_bar.GetProgress(), 2);
		Assert.False(completed);
		Play.Step(46);
		// 91 frames pass the 1.5 s end, so progress reaches 1 and the callback has run.
		Assert.Equal(1.0f, m_bar.GetProgress());
		Assert.True(completed);
	}

	[Fact]
	public void AnimationStatesSetTheirTriggersAndOnlyWalkScalesTheSpeed()
	{
		Animator animator = m_animation.GetComponent<Animator>();
		m_animation.SetAnimationState(AnimationComponent.AnimationState.WALK);
		m_animation.SetSpeed(0.5f);
		Assert.True(animator.GetBool("Walk"));
		// SetSpeed(0.5) under WALK sets the animator speed to 0.85, and switching to IDLE resets
		// it to 1.
		Assert.Equal(0.85f, animator.speed, 4);

		m_animation.SetAnimationState(AnimationComponent.AnimationState.IDLE);
		Assert.Equal(1.0f, animator.speed);
		m_animation.SetAnimationState(AnimationComponent.AnimationState.JUMP);
		// The name list holds a blank entry. For JUMP, the component logs a warning, and no
		// trigger with an empty name is set.
		Assert.Contains("Animation State Not Set", Play.Log());
		Assert.False(animator.GetBool(""));
	}
}
