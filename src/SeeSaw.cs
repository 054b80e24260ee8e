/*
 * Launches a seated character with DOTween animations, driven by a three-state machine. In IDLE, a
 * SeeSawLauncher staying in the trigger calls TryLaunch, which takes the object SeeSawSeat
 * reports, enters FIRING and parents the player to the seat with collisions off while it tweens
 * there. When that tween completes, FireSeeSaw swings the plank the other way and, 0.1 s in,
 * LaunchPlayerToTarget restores parent and collisions, sets a velocity and air stun and enters
 * PLAYER_IN_FLIGHT. The launcher leaving the trigger then tilts the plank back and returns to
 * IDLE.
 */
using Misfits;
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(Collider))]
public class SeeSaw : MonoBehaviour
{
	public float m_maxPlankRotation = 20.0f;
	public float m_launchForce = 10.0f;
	
	private GameObject m_plank;
	private Collider m_launchDetectionTrigger;
	private SeeSawSeat m_seat;
	private GameObject m_launchedPlayer;
	private Transform m_parentToReturnTo;
	private State m_state;

	void Start()
	{
		// Start expects a child named Plank, as the value is taken without checking it.
		Maybe<GameObject> plankMaybe = GameObjectUtils.FindChildByName(gameObject, "Plank");
		m_plank = plankMaybe.GetValue();
		// Reset then tilt, so the plank rests at +m_maxPlankRotation about local X, the same pose
		// OnTriggerExit tweens back to.
		m_plank.transform.localRotation = Quaternion.identity;
		m_plank.transform.Rotate(new Vector3(m_maxPlankRotation, 0f, 0f));

		m_launchDetectionTrigger = GetComponent<Collider>();
		m_seat = GetComponentInChildren<SeeSawSeat>();
	}
	
	void OnTriggerStay(Collider in_collider)
	{
		if (in_collider.gameObject.GetComponent<SeeSawLauncher>() != null && m_state == State.IDLE) 
		{
			TryLaunch();
		}
	}

	void OnTriggerExit(Collider in_collider)
	{
		// Once the player is launched, the launcher leaving the trigger tilts the plank back and makes
		// the seesaw ready for the next launch.
		if (in_collider.gameObject.GetComponent<SeeSawLauncher>() != null && m_state == State.PLAYER_IN_FLIGHT)
		{
			m_state = State.IDLE;
			m_plank.transform.DOLocalRotate(new Vector3(m_maxPlankRotation, 0f, 0f), 0.2f);
		}
	}

	void TryLaunch()
	{
		Maybe<GameObject> seatedMaybe = m_seat.GetSeatedPlayer();
		if (seatedMaybe.HasValue())
		{
			// The state stays FIRING until the player is launched, and is IDLE again only once the
			// launcher has left.
			m_state = State.FIRING;
			m_launchedPlayer = seatedMaybe.GetValue();
			MovePlayerToSeat();
		}
	}

	private void MovePlayerToSeat()
	{
		// Stored so LaunchPlayerToTarget can put the player back under its original parent.
		m_parentToReturnTo = m_launchedPlayer.transform.parent;
		m_launchedPlayer.transform.SetParent(m_seat.transform);
		// Collisions stay off until LaunchPlayerToTarget turns them back on.
		m_launchedPlayer.GetComponent<Rigidbody>().detectCollisions = false;
		m_launchedPlayer.transform.DOLocalRotate(Vector3.zero, 0.3f);
		m_launchedPlayer.transform.DOLocalMove(Vector3.zero, 0.3f).OnComplete(FireSeeSaw);
	}

	private void FireSeeSaw()
	{
		var sequence = DOTween.Sequence();
		sequence.Append(m_plank.transform.DOLocalRotate(new Vector3(-m_maxPlankRotation, 0f, 0f), 0.2f));
		// The player is released at 0.1 s, halfway through the 0.2 s plank swing.
		sequence.InsertCallback(0.1f, LaunchPlayerToTarget);

		// Fire audio event
		SceneSingleton<AudioController>.GetInstance().SetAudioState(AudioController.AudioState.SEESAW);
	}

	private void LaunchPlayerToTarget()
	{
		m_state = State.PLAYER_IN_FLIGHT;
		m_launchedPlayer.transform.SetParent(m_parentToReturnTo);
		m_launchedPlayer.GetComponent<Rigidbody>().detectCollisions = true;
		// The direction bisects the seesaw's up and forward, so with m_launchForce 10 the velocity
		// is about 7.07 along each of them.
		m_launchedPlayer.GetComponent<HardLightObject>().SetVelocity((transform.up + transform.forward).normalized * m_launchForce);
		m_launchedPlayer.GetComponent<MovingCharacterController>().SetAirStunned();
		Vector3 newRotation = m_launchedPlayer.transform.localRotation.eulerAngles;
		// Only pitch is cleared, so the player keeps yaw and roll while rotating upright over 0.2
		// s.
		newRotation.x = 0f;
		m_launchedPlayer.transform.DOLocalRotate(newRotation, 0.2f);

		// Fire audio event
		SceneSingleton<AudioController>.GetInstance().SetAudioState(AudioController.AudioState.LAUNCH);
	}

	private enum State
	{
		IDLE,
		FIRING,
		PLAYER_IN_FLIGHT
	}
}
