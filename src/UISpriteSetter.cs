using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The required Image lets Awake fetch m_image with GetComponent.
/// </summary>
[RequireComponent(typeof(Image))]
public class UISpriteSetter : MonoBehaviour
{
	#region members
	[Tooltip("Key from the texture packer that maps to sprite to display. This is just the filename without extension")]
	public string m_spriteKey;

	[Tooltip("Path relative to Resources and without extension of a UI atlas")]
	public string m_atlasFilePath;

	[Tooltip("Whether to also set the image to native size when the sprite is set")]
	public bool m_setNativeSize;

	private Image m_image;
	private bool m_initialised;
	#endregion

	#region unity methods
	void Awake()
	{
		// Refresh calls Awake directly because another script can call SetSprite before Unity has
		// run Awake. This guard keeps the Image from being fetched twice.
		if( !m_initialised )
		{
			// get the image
			m_image = GetComponent< Image >();
			m_initialised = true;
		}
	}

	void Start()
	{
		Refresh();
	}
	#endregion

	#region public methods
	// Refreshes the sprite
	public void Refresh()
	{
		// load the atlas and then assign the desired sprite from the atlas to this component
		Maybe< UIAtlasResource > maybeAtlas = UIAtlasResource.Load( m_atlasFilePath );
		UIAtlasResource atlasResource = maybeAtlas.GetValue();

		// Refresh must not touch m_image until it is set, so Awake runs here first.
		Awake();
	
		m_image.sprite = atlasResource.GetSprite( m_spriteKey );

		// set to native size - scaling is based on the number of pixels on the image
		if(m_setNativeSize)
		{
			m_image.SetNativeSize();
		}

		// if there is a pivot setter, refresh it too
		UIPivotSetter pivotSetter = m_image.transform.GetComponent<UIPivotSetter>();
		// The pivot setter refreshes last so it sees the new sprite and size.
		if( pivotSetter != null )
		{
			pivotSetter.Refresh();
		}
	}

	// Sets only the sprite to display
	public void SetSprite( string in_spriteKey )
	{
		m_spriteKey = in_spriteKey;
		Refresh();
	}

	// Sets both the atlas and sprite to display
	public void SetAtlasAndSprite( string in_atlasFilePath, string in_spriteKey )
	{
		m_atlasFilePath = in_atlasFilePath;
		m_spriteKey = in_spriteKey;
		Refresh();
	}

	// Sets whether this sprite sets is currently being shown
	public void ShowSprite(bool in_show)
	{
		// m_image is only set once Awake or Refresh has run. A call before that throws.
		m_image.enabled = in_show;
	}

	// sets the alpha of the image
	public void SetAlpha( float in_alpha )
	{
		// Only alpha changes; the existing RGB tint is kept.
		m_image.color = new Color( m_image.color.r, m_image.color.g, m_image.color.b, in_alpha);
	}
	#endregion
}
