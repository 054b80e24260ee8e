using UnityEngine;

/// <summary>
/// Moves the camera to its target's position plus an offset over a given time, then follows it.
/// </summary>
public class CameraSystem : SceneSingleton<CameraSystem>
{
	public class TargetPosition
	{
		public Transform m_target;
		public Vector3 m_offset;

		public TargetPosition(Transform in_target, Vector3 in_offset)
		{
			m_target = in_target;
			m_offset = in_offset;
		}
	}

	private TargetPosition m_targetPosition;
	private float m_remainingTime;

	public void SetCameraTarget(TargetPosition in_targetPosition, float in_time)
	{
		m_targetPosition = in_targetPosition;
		m_remainingTime = in_time;
	}

	void LateUpdate()
	{
		if (m_targetPosition == null || m_targetPosition.m_target == null)
		{
			return;
		}
		Vector3 goal = m_targetPosition.m_target.position + m_targetPosition.m_offset;
		// Covers the share of the way that this frame takes of the time left, so it arrives on time.
		float share = m_remainingTime > Time.deltaTime ? Time.deltaTime / m_remainingTime : 1.0f;
		transform.position += (goal - transform.position) * share;
		m_remainingTime -= Time.deltaTime;
	}
}
