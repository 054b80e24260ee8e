using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sprites from one Resources path keyed by name, returning a fallback for unknown keys.
/// </summary>
public class UIAtlasResource
{
	private readonly Dictionary<string, Sprite>	m_sprites;
	private readonly Sprite						m_fallback;

	private UIAtlasResource( Sprite[] in_sprites )
	{
		//Populate dictionary
		m_sprites = new Dictionary<string, Sprite>();

		for( int i = 0; i < in_sprites.Length; i++ )
		{
			// Duplicate sprite names throw from Dictionary.Add.
			m_sprites.Add( in_sprites[i].name, in_sprites[i] );
		}

		// Safe only because Load refuses empty arrays.
		m_fallback = in_sprites[0];
	}

	public static Maybe<UIAtlasResource> Load( string in_filePath )
	{
		//Load sprite resources individually from Resources folder, we need to keep them
		//this way, i.e. not refer to this individual sprite set as a SpriteSheet this is to allow us to
		//still be able to unload them using Unloadsset from Resources
		Sprite[] sprites = Resources.LoadAll<Sprite>( in_filePath );

		if( sprites == null || sprites.Length == 0 )
		{
			return Maybe<UIAtlasResource>.None();
		}

		UIAtlasResource atlasResource = new UIAtlasResource( sprites );
		return Maybe<UIAtlasResource>.Some( atlasResource );
	}

	//Get sprite by key (including the fallback)
	public Sprite GetSprite( string in_key )
	{
		Sprite sprite;
		if( m_sprites.TryGetValue( in_key, out sprite ) )
		{
			return sprite;
		}
		LogUtils.WarningLog( "Missing sprite key: " + in_key );
		return m_fallback;
	}

	/// <summary>
	/// Unloads each sprite; the fallback is unloaded too, so GetSprite afterwards returns an
	/// unloaded sprite.
	/// </summary>
	public void Destroy()
	{
		Dictionary<string, Sprite>.ValueCollection sprites = m_sprites.Values;

		foreach( Sprite sprite in sprites )
		{
			Resources.UnloadAsset( sprite );
		}

		m_sprites.Clear();
	}
}
