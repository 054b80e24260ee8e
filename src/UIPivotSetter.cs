using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Matches the RectTransform pivot to the sprite's own pivot while keeping the on-screen position.
/// </summary>
[RequireComponent( typeof( Image ) )]
[ExecuteInEditMode]
[RequireComponent( typeof( RectTransform ) )]
public class UIPivotSetter : MonoBehaviour
{
	private Image m_image;
	private RectTransform m_rectTransform;
	private bool m_initialised;

	void Awake()
	{
		GetReferences();
	}

	private void GetReferences()
	{
		m_image = GetComponent<Image>();
		m_rectTransform = GetComponent<RectTransform>();
		m_initialised = true;
	}

	void Start()
	{
		Refresh();
	}

	public void Refresh()
	{
		// In the editor, references can be missing when Awake has not run, so they are fetched
		// again.
		if((m_image == null && Application.isEditor) || !m_initialised )
		{
			GetReferences();
		}

		if( m_image != null )
		{
			// Changing the pivot keeps the local position and so shifts the rect; moving the local
			// position by the pivot's shift keeps the rect in place.
			Vector3 currentLocalPosition = m_rectTransform.localPosition;

			Vector2 newPivot = Vector2.zero;

			Sprite sprite = m_image.sprite;
			if( sprite == null )
			{
				return;
			}
			// Converts pixel pivot to normalised; pivot (32,16) in a 64x64 rect gives (0.5,0.25).
			newPivot.x = sprite.pivot.x / sprite.rect.width;
			newPivot.y = sprite.pivot.y / sprite.rect.height;
			Vector2 pivotShift = newPivot - m_rectTransform.pivot;
			m_rectTransform.pivot = newPivot;
			m_rectTransform.localPosition = currentLocalPosition + new Vector3(pivotShift.x * m_rectTransform.rect.width, pivotShift.y * m_rectTransform.rect.height, 0f);
		}

	}
}
