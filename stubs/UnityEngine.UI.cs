// Stand-in for the Unity engine's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems):
// only the members the game's scripts call.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour {
		public Color color = Color.white;
	}

	public class Text : Graphic {
		public string text = "";
	}

	// A picture is its sprite's name: missing art is a blank placeholder.
	public class Image : Graphic {
		public Sprite sprite;
	}

	public class RawImage : Graphic {
		public Texture2D texture;
	}

	// Vertical scrolling only: a drag moves the view by the pointer's travel over the content height.
	public class ScrollRect : Behaviour {
		const float CONTENT_HEIGHT = 1000.0f;
		public float verticalNormalizedPosition = 1.0f;
		float m_lastY;

		public void OnInitializePotentialDrag( PointerEventData eventData ) {
		}
		public void OnBeginDrag( PointerEventData eventData ) {
			m_lastY = eventData.position.y;
		}
		public void OnDrag( PointerEventData eventData ) {
			Scroll( eventData.position.y - m_lastY );
			m_lastY = eventData.position.y;
		}
		public void OnEndDrag( PointerEventData eventData ) {
		}
		public void OnScroll( PointerEventData eventData ) {
			Scroll( -eventData.scrollDelta.y );
		}
		void Scroll( float pixels ) {
			verticalNormalizedPosition = System.Math.Clamp( verticalNormalizedPosition + pixels / CONTENT_HEIGHT, 0.0f, 1.0f );
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData {
		public Vector2 position;
		public Vector2 scrollDelta;
	}

	public class EventTrigger : MonoBehaviour {
		public virtual void OnPointerDown( PointerEventData eventData ) {
		}
		public virtual void OnPointerClick( PointerEventData eventData ) {
		}
		public virtual void OnInitializePotentialDrag( PointerEventData eventData ) {
		}
		public virtual void OnBeginDrag( PointerEventData eventData ) {
		}
		public virtual void OnDrag( PointerEventData eventData ) {
		}
		public virtual void OnEndDrag( PointerEventData eventData ) {
		}
		public virtual void OnScroll( PointerEventData eventData ) {
		}
	}
}
