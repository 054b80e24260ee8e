/*
 * Raises OnCharacterInteraction on every frame in which the Fire1 axis reads above 0.2, so a held
 * button fires it each frame.
 */
using UnityEngine;

public class BreakComponent : MonoBehaviour {
	public delegate void CharacterInteractEvent();
	public event CharacterInteractEvent OnCharacterInteraction;

	void Awake() {

	}

	void Update() {
		if(Input.GetAxis("Fire1") > 0.2f) {
			OnPlayerInteraction();
		}
	}

	void OnPlayerInteraction () {
		if (OnCharacterInteraction != null) {
			OnCharacterInteraction();
		}
	}

	void OnDestroy() {

	}
}
