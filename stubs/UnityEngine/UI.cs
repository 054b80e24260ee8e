// Stand-in for Unity's UI components (UnityEngine.UI), written from the game's calls so that its scripts run
// outside Unity.
namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public sealed class Image : Behaviour
	{
		public Sprite sprite { get; set; }

		public Color color { get; set; } = new Color(1.0f, 1.0f, 1.0f, 1.0f);

		/// <summary>
		/// The RectTransform takes the sprite's size in pixels.
		/// </summary>
		public void SetNativeSize()
		{
			if (sprite != null)
			{
				((RectTransform)transform).sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
			}
		}
	}

	public sealed class Text : Behaviour
	{
		public string text { get; set; }
	}
}
