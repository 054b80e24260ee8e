/*
 * Drives one level: Start finds the characters named Little and Big, and one of them at a time
 * receives input. A UI button click reloads the level, loads a higher-numbered level, or begins
 * play; beginning play activates the current character, hides the UI, retargets the camera and
 * sets the start audio. A win or loss reported from outside disables input, sets every character's
 * animation and shows the matching UI. The character list must be filled in Start before any
 * control method indexes it.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameController : SceneSingleton<GameController>
{
	#region members
	GameObject m_littleCharacter;
	GameObject m_bigCharacter;
	/// <summary>
	/// Index into m_characters of the character taking input; 0 is Little, which Start adds first.
	/// </summary>
	int m_characterIndex=0;

	List<HumanMovingCharacterInput> m_characters = new List<HumanMovingCharacterInput>();

	GameUIController gameUIController;
	#endregion

    #region overrides
    public override void OnAwake()
    {
        // Needs an object named Canvas with a GameUIController, or this line or the next throws.
        gameUIController = GameObject.Find("Canvas").GetComponent<GameUIController>();
        gameUIController.OnButtonClickEvent += OnButtonClickEvent;
    }
	#endregion

	#region unityfunctions
    void Start()
    {
        m_littleCharacter = GameObject.Find("Little");
        var character = m_littleCharacter.GetComponent<HumanMovingCharacterInput>();
        m_characters.Add(character);

        m_bigCharacter = GameObject.Find("Big");
        character = m_bigCharacter.GetComponent<HumanMovingCharacterInput>();
        m_characters.Add(character);

        // The current character begins without input until a click reaches OnGameStart.
        DisableControls();
    }
	#endregion

	#region functions
    private void OnButtonClickEvent(bool in_restart, int in_nextLevelNumber)
    {
        // Restart takes priority; otherwise a level index above the loaded one is loaded, and any
        // other value starts play: with level 2 loaded, 3 loads level 3, while 2 or 0 starts play.
        if (in_restart)
        {
            //Reload level
            Application.LoadLevel(Application.loadedLevel);
        }

        else if (in_nextLevelNumber > Application.loadedLevel)
        {
            //Load next level
            Application.LoadLevel(in_nextLevelNumber);
        }

        else
        {
            //Start level
            OnGameStart();
        }
    }

    private void OnGameStart()
    {
        EnableControls();
        gameUIController.HideUI();
		AudioController.GetInstance ().SetAudioState (AudioController.AudioState.START);
		// The camera offset comes from the character's MovingCharacterController, which must be on
		// the same object.
		CameraSystem.GetInstance().SetCameraTarget(new CameraSystem.TargetPosition(m_characters[m_characterIndex].transform, m_characters[m_characterIndex].transform.GetComponent<MovingCharacterController>().m_cameraOffset), 1f);
    }

    private void OnGameLost()
    {
        //Failure sequence
        DisableControls();
        SetCharacterAnimations(false);
        gameUIController.ShowRestartUI();
		AudioController.GetInstance().SetAudioState(AudioController.AudioState.LOSE);
    }

    private void OnGameWon()
    {
        //victory sequence
        DisableControls();
        SetCharacterAnimations(true);
        gameUIController.ShowGameWinUI();
		AudioController.GetInstance().SetAudioState(AudioController.AudioState.WIN);
    }

    private void DisableControls()
    {
        var character = m_characters[m_characterIndex];
        if (character.IsActive())
        {
            character.Deactivate();
        }
    }

    private void EnableControls()
    {
        var character = m_characters[m_characterIndex];
        if (!character.IsActive())
        {
            character.Activate();
        }
    }

    private void SetCharacterAnimations(bool in_success)
    {
        // Applies to every character, not just the controlled one; characters without an
        // AnimationComponent are skipped.
        var state = in_success ? AnimationComponent.AnimationState.IDLE : AnimationComponent.AnimationState.DIE;
        foreach (var character in m_characters)
        {
            var animation = character.GetComponent<AnimationComponent>();
            if (animation != null)
            {
                animation.SetAnimationState(state);
            }
        }
    }

    public void ReportGameFailed()
    {
        //tell them they lost
        OnGameLost();
    }

    public void ReportGameWon()
    {
        //tell them they won
        OnGameWon();
    }

    public void SwapActiveCharacter()
    {
        // The index wraps, so with two characters it alternates 0, 1, 0; the old character is
        // deactivated before the new one is activated.
        m_characters[m_characterIndex].Deactivate();
        if (m_characterIndex < m_characters.Count - 1)
        {
            m_characterIndex++;
        }
        else
        {
            m_characterIndex = 0;
        }
        m_characters[m_characterIndex].Activate();
		CameraSystem.GetInstance().SetCameraTarget(new CameraSystem.TargetPosition(m_characters[m_characterIndex].transform, m_characters[m_characterIndex].transform.GetComponent<MovingCharacterController>().m_cameraOffset), 1f);
        AudioController.GetInstance ().SetAudioState (AudioController.AudioState.SWAP);
	}
    #endregion
}
