// Stand-in for the Unity engine: the UI text and image that the scripts set.
namespace UnityEngine.UI
{
	/// <summary>
	/// Prints its text as TextMesh does, which it reuses.
	/// </summary>
	public class Text : TextMesh { }

	public class Image : Component
	{
		public float fillAmount = 1;
	}
}
