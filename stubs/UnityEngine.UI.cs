// Stand-in for the Unity engine's UI text, which can't be had here and is not rebuilt.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
