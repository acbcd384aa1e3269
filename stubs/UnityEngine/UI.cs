// Stand-in for Unity's UI and event system (not rebuilt): the widgets' state the scripts read
// and set, and the pointer handler interfaces.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; }
	}

	public class Button : Behaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }
	}

	public class Slider : Behaviour
	{
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}
}
