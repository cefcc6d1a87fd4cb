// Stand-in for Unity's UI package (UnityEngine.UI), not Unity's code: the widgets hold the values
// the scripts give them and draw nothing.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		float fill = 1f;
		public float fillAmount { get { return fill; } set { fill = System.Math.Max(0f, System.Math.Min(1f, value)); } }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
