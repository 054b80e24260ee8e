using UnityEngine;

/// <summary>
/// Shows the start, restart and win panels; its buttons raise OnButtonClickEvent for GameController.
/// </summary>
public class GameUIController : MonoBehaviour
{
	public delegate void ButtonClickEvent(bool in_restart, int in_nextLevelNumber);
	public event ButtonClickEvent OnButtonClickEvent;

	public GameObject m_startUI;
	public GameObject m_restartUI;
	public GameObject m_winUI;

	public void HideUI()
	{
		m_startUI.SetActive(false);
		m_restartUI.SetActive(false);
		m_winUI.SetActive(false);
	}

	public void ShowRestartUI()
	{
		m_restartUI.SetActive(true);
	}

	public void ShowGameWinUI()
	{
		m_winUI.SetActive(true);
	}

	public void OnStartButtonClicked()
	{
		RaiseButtonClick(false, Application.loadedLevel);
	}

	public void OnRestartButtonClicked()
	{
		RaiseButtonClick(true, Application.loadedLevel);
	}

	public void OnNextLevelButtonClicked()
	{
		RaiseButtonClick(false, Application.loadedLevel + 1);
	}

	private void RaiseButtonClick(bool in_restart, int in_nextLevelNumber)
	{
		if (OnButtonClickEvent != null)
		{
			OnButtonClickEvent(in_restart, in_nextLevelNumber);
		}
	}
}
