/*
 * Drives an Animator from a small state enum: each state fires the trigger named at its index in
 * animationTransionNames, and its playback speed comes from per-state tables combined with a 0 to
 * 1 speed factor.
 */
using UnityEngine;

public class AnimationComponent : MonoBehaviour {
	public enum AnimationState {
		WALK = 0,
		IDLE,
		JUMP,
		PUNCH,
		DIE,
		TOTAL
	}

	private Animator animationController;
	private AnimationState m_activeAnimation = AnimationState.TOTAL;
	/// <summary>
	/// The three tables are indexed by AnimationState and need one entry per value including TOTAL,
	/// which UpdateSpeed reads before any state has been set and which gives a speed of 1.
	/// </summary>
	private bool[] k_animationShouldUseSpeed = new bool[] { true, false, false, false, false, false };
	private float[] k_animationMinimumSpeed = new float[] { 0.2f, 1.0f, 1.0f, 1.0f, 1.0f, 0.0f };
	private float[] k_animationMaximumSpeed = new float[] { 1.5f, 1.0f, 1.0f, 1.0f, 1.0f, 0.0f };
	public string[] animationTransionNames = new string[(int)AnimationState.TOTAL];

	private float m_animationSpeed = 1.0f;

	void Awake() {
		animationController = GetComponent<Animator>();
	}

	public void SetAnimationState(AnimationState in_animationState) {
		if (animationController == null) return;

		if (in_animationState != AnimationState.TOTAL) {
			SetAnimationTrigger(animationTransionNames[(int)in_animationState]);
			m_activeAnimation = in_animationState;
			UpdateSpeed();
		}
	}

	private void SetAnimationTrigger (string in_trigger) {
		if (animationController == null) return;

		if(in_trigger == string.Empty) {
			Debug.Log("Animation State Not Set");
			return;
		} 

		animationController.SetTrigger(in_trigger);
	}

	public void SetSpeed(float in_speed) {
		m_animationSpeed = in_speed;
		UpdateSpeed();
	}

	private void UpdateSpeed () {
		if (animationController == null) return;

		if (k_animationShouldUseSpeed[(int)m_activeAnimation]) {
			// Lerp clamps the factor, so for WALK a factor of 0.5 gives 0.2 + 0.5 × 1.3 = 0.85,
			// and any factor above 1 gives 1.5.
			animationController.speed = Mathf.Lerp(k_animationMinimumSpeed[(int)m_activeAnimation], k_animationMaximumSpeed[(int)m_activeAnimation], m_animationSpeed);
		}
		else {
			animationController.speed = 1.0f;
		}
	}
}
