// Stand-in for Unity's UI and event-system types that the scripts name.
namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
	}

	public class CanvasScaler : MonoBehaviour
	{
		public Vector2 referenceResolution;
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Built with no arguments here, unlike Unity's, whose constructor needs an EventSystem.
	/// </summary>
	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick (PointerEventData eventData);
	}

	public interface IPointerEnterHandler
	{
		void OnPointerEnter (PointerEventData eventData);
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
}
