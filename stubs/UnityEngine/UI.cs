// Stand-in for the Unity engine's UI: images, texts, buttons, masks and the scroll view.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	// The console draws no colours, so the renderer's tint is not kept.
	public class CanvasRenderer
	{
		public void SetColor(Color color) { }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;

		public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();
	}

	public class Image : Graphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }

		public Sprite sprite { get; set; }

		public Type type { get; set; }

		// Sizes the rect to the sprite.
		public void SetNativeSize()
		{
			if (!sprite) return;
			RectTransform rt = (RectTransform)transform;
			rt.offsetMin = sprite.rect.size * -0.5f;
			rt.offsetMax = sprite.rect.size * 0.5f;
		}
	}

	public class Text : Graphic
	{
		public string text { get; set; } = string.Empty;

		public Font font { get; set; }

		public int fontSize { get; set; } = 14;

		public TextAnchor alignment { get; set; }
	}

	public class Outline : MonoBehaviour
	{
		public Color effectColor { get; set; }
	}

	public struct SpriteState
	{
		public Sprite pressedSprite { get; set; }
	}

	public class Selectable : MonoBehaviour
	{
		public enum Transition { None, ColorTint, SpriteSwap, Animation }

		public Image image { get; set; }

		public bool interactable { get; set; } = true;

		public Transition transition { get; set; } = Transition.ColorTint;

		public SpriteState spriteState { get; set; }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}

	public class Mask : MonoBehaviour
	{
		public bool showMaskGraphic { get; set; } = true;
	}

	public class RectMask2D : MonoBehaviour { }

	// Moves its content with the finger, sideways and, when vertical, up and down.
	public class ScrollRect : MonoBehaviour, IDragHandler
	{
		public RectTransform content { get; set; }

		public bool vertical { get; set; } = true;

		public bool inertia { get; set; } = true;

		/// <summary>
		/// Adds each event's delta straight to the content with no bounds, elasticity or inertia,
		/// and only drag events are handled. Unity's ScrollRect also handles begin and end drag,
		/// moves content from where the drag started and keeps it within its movement type; the
		/// inertia flag here is stored but not read.
		/// </summary>
		public void OnDrag(PointerEventData eventData)
		{
			content.localPosition = content.localPosition + new Vector3(eventData.delta.x, vertical ? eventData.delta.y : 0);
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }

	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }

	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

	public class PointerEventData
	{
		public Vector2 delta { get; set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public class SceneManager { }
}
