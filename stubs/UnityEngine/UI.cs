// A stand-in for Unity's UI components (not Unity itself): they hold their values; nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
	}

	// The text also shows in the field's text component, as in Unity.
	public class InputField : MonoBehaviour
	{
		public Text textComponent;
		string value = "";

		public string text
		{
			get { return value; }
			set { this.value = value; if (textComponent != null) textComponent.text = value; }
		}
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class AspectRatioFitter : MonoBehaviour
	{
		public float aspectRatio = 1;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
	}
}
