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
		// Position is set in world space but the tween targets a local position, so the two agree
		// only when the parent has no offset.
		transform.position = startPosition;
		// The tween is built paused here and played on reaction.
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
