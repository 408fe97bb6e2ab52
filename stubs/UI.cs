// Stand-in for Unity's UI package (UnityEngine.UI: Text, Slider, Image, Button) and its event
// system (UnityEngine.EventSystems: IPointerClickHandler, PointerEventData): they hold the values
// that the scripts set and read.
namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
	public class Button : Behaviour { }

	public class Slider : Behaviour
	{
		float v;
		public float value { get { return v; } set { v = Mathf.Clamp01(value); } }
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
		public RectTransform rectTransform => transform as RectTransform;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}
