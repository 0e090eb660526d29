// Stand-in for the Unity engine's UI image: it holds the sprite it shows.
namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
	}
}
