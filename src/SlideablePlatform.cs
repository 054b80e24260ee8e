/*
 * Slides the platform once from startPosition to endPosition over transitionTime seconds when the
 * linked InteractableToy first triggers a reaction, and sets the slide audio state.
 */
using UnityEngine;
using DG.Tweening;

public class SlideablePlatform : ReactableToy 
{
	public Vector3 startPosition;
	public Vector3 endPosition;
	private Tween positionTween;
	public float transitionTime = 2.0f;

	public override void Awake() 
	{
		base.Awake();
		// Both positions are local to the parent, as the tween's target is.
		transform.localPosition = startPosition;
		// The tween is built paused here, so Reaction only has to play it.
		positionTween = transform.DOLocalMove(endPosition, transitionTime).Pause();
	}

	protected override void Reaction()
	{
		if (!activated)
		{
			positionTween.Play();
			base.Reaction();
			SceneSingleton<AudioController>.GetInstance().SetAudioState(AudioController.AudioState.SLIDE);
		}
	}
}
