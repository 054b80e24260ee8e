/*
 * Shows progress from 0 to 1 by moving the fill rect's anchorMax along one axis, either set at
 * once or tweened with DOTween, with an optional text label.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIProgressBar : MonoBehaviour
{
	private const string k_backing	= "Backing";
	private const string k_fill		= "Fill";
	private const string k_text		= "Text";

	public enum FillStyle
	{
		HORIZONTAL,
		VERTICAL
	}

	[Tooltip("How the progress bar fills")]
	public FillStyle m_fillStyle;

	[Tooltip("Rect transform that will be scaled with progress")]
	public RectTransform m_fillRect;

	[Tooltip("Rect transform that the FillRect will be scaled to fit")]
	public RectTransform m_backingRect;

	[Tooltip("Optional Text component")]
	public Text m_text;

	protected float m_progress;

	void Awake()
	{
		OnAwake();
	}

	protected virtual void OnAwake()
	{

	}

	//Assigns a text element to have it's text updated
	public void SetText( string in_msg )
	{
		if( m_text != null )
		{
			m_text.text = in_msg;
		}
		else
		{
			LogUtils.WarningLog( string.Format( "{0}::SetText - No Text reference found", GetType() ) );
		}
	}

	//Sets the progress with a tween
	public void TweenToProgress( float in_startProgress, float in_endProgress, float in_duration, float in_delay = 0.0f, System.Action in_completeAction = null )
	{
		// Each tween step passes through SetProgress clamped to 0 to 1; the tween waits in_delay
		// seconds, eases in-out cubic and calls the completion action only if one was given.
		DOTween.To( ( x ) => { SetProgress( Mathf.Clamp01( x ) ); }, in_startProgress, in_endProgress, in_duration ).SetDelay( in_delay ).OnComplete( () =>
		{
			if( in_completeAction != null )
			{
				in_completeAction();
			}
		} ).SetEase( Ease.InOutCubic );
	}

	//Force progress immediately, progress is normalised 0-1, does not tween
	public void SetProgress( float in_progress )
	{
		// Out-of-range input is clamped, for example 1.3 becomes 1 and -0.2 becomes 0.
		m_progress = Mathf.Clamp01( in_progress );

		Vector2 anchorMax = m_fillRect.anchorMax;

		switch( m_fillStyle )
		{
			case FillStyle.HORIZONTAL:
				// Horizontal fill stretches the full height, so progress 0.25 puts the right
				// anchor a quarter of the way across the parent.
				anchorMax.x = m_progress;
				anchorMax.y = 1;
				break;
			case FillStyle.VERTICAL:
				anchorMax.x = 1;
				anchorMax.y = m_progress;
				break;
		}

		m_fillRect.anchorMax = anchorMax;
	}

	//Returns the exact current progress (between 0 and 1)
	public float GetProgress()
	{
		return m_progress;
	}
}
