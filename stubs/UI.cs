// Stand-in for Unity's UI components (UnityEngine.UI): they hold their values; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class RawImage : Behaviour
	{
		public Texture texture;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}

	public class Slider : Behaviour
	{
		float v;
		public float maxValue = 1;
		public float value { get { return v; } set { v = Mathf.Clamp01 (value / maxValue) * maxValue; } }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
