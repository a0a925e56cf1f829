// Stand-in for the Unity engine's screen and touch input, for the console player and the tests:
// what the topmost view draws, a click on one of its buttons, and a swipe of its scroll view.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static partial class Engine
	{
		class Drawn
		{
			public Transform node;
			public int depth;
			public float y;
			public bool masked;
		}

		// The topmost child of "GameObject" that lies at the origin and has content.
		static Transform View()
		{
			GameObject root = GameObject.Find("GameObject");
			if (root == null) return null;
			return root.transform.children.LastOrDefault(v => v.localPosition.x == 0 && v.localPosition.y == 0 && v.childCount > 0);
		}

		// The view's objects in drawing order, leaving out what is scaled to nothing and each object
		// whose origin lies outside the rect of a mask above it.
		static List<Drawn> DrawnNodes()
		{
			List<Drawn> list = new List<Drawn>();
			Transform view = View();
			if (view != null) Walk(view, 0, null, 0, 0, 1, list);
			return list;
		}

		static void Walk(Transform node, int depth, Rect? clip, float x, float y, float scale, List<Drawn> list)
		{
			bool outside = clip is Rect r && (x < r.x - 0.5f || x > r.x + r.width + 0.5f || y < r.y - 0.5f || y > r.y + r.height + 0.5f);
			if (!outside) list.Add(new Drawn { node = node, depth = depth, y = y, masked = clip != null });
			if (node.GetComponent<RectMask2D>() || node.GetComponent<Mask>())
			{
				clip = ((RectTransform)node).rect;
				x = y = 0;
				scale = 1;
			}
			foreach (Transform child in node.children.ToArray())
			{
				float cx = x + child.localPosition.x * scale, cy = y + child.localPosition.y * scale;
				if (child.localScale.x != 0) Walk(child, depth + 1, clip, cx, cy, scale * child.localScale.x, list);
			}
		}

		// Prints the enabled texts and the sprites of the enabled images, indented by depth; a
		// button is marked, and a stop inside a mask shows its height.
		public static string Show()
		{
			StringBuilder screen = new StringBuilder();
			foreach (Drawn d in DrawnNodes())
			{
				string indent = new string(' ', 2 * d.depth);
				Image image = d.node.GetComponent<Image>();
				if (image && image.enabled && image.sprite && image.color.a > 0)
				{
					Button button = d.node.GetComponent<Button>();
					screen.Append(indent + "[" + image.sprite.name + "]");
					if (button) screen.Append(button.interactable ? " <button>" : " <button, off>");
					if (d.masked) screen.Append(" y=" + Mathf.RoundToInt(d.y));
					screen.AppendLine();
				}
				Text text = d.node.GetComponent<Text>();
				if (text && text.enabled && text.text.Length > 0 && text.color.a > 0) screen.AppendLine(indent + "\"" + text.text.Replace("\n", " ") + "\"");
			}
			return screen.ToString();
		}

		// Clicks the topmost button of the view whose sprite name ends with the name or whose child
		// text reads it: pointer down and up to its handlers, then onClick when it is interactable.
		public static string Click(string name)
		{
			foreach (Drawn d in Enumerable.Reverse(DrawnNodes()))
			{
				Button button = d.node.GetComponent<Button>();
				if (!button) continue;
				bool bySprite = button.image && button.image.sprite && button.image.sprite.name.EndsWith(name);
				bool byText = d.node.children.Any(c => c.GetComponent<Text>() && c.GetComponent<Text>().text == name);
				if (!bySprite && !byText) continue;
				PointerEventData data = new PointerEventData();
				foreach (IPointerDownHandler h in button.gameObject.Handlers<IPointerDownHandler>()) h.OnPointerDown(data);
				foreach (IPointerUpHandler h in button.gameObject.Handlers<IPointerUpHandler>()) h.OnPointerUp(data);
				if (!button.interactable) return name + " is not interactable";
				button.onClick.Invoke();
				return "clicked " + name;
			}
			return "no button " + name;
		}

		// Drags the view's scroll view, by default 200 units over five frames, as a finger would.
		public static string Swipe(bool left, int frames = 5, float distance = 200)
		{
			ScrollRect scroll = DrawnNodes().Select(d => d.node.GetComponent<ScrollRect>()).LastOrDefault(s => s);
			if (!scroll) return "nothing to swipe";
			PointerEventData data = new PointerEventData { delta = new Vector2((left ? -distance : distance) / frames, 0) };
			foreach (IBeginDragHandler h in scroll.gameObject.Handlers<IBeginDragHandler>()) h.OnBeginDrag(data);
			for (int i = 0; i < frames; i++)
			{
				foreach (IDragHandler h in scroll.gameObject.Handlers<IDragHandler>()) h.OnDrag(data);
				Frame();
			}
			foreach (IEndDragHandler h in scroll.gameObject.Handlers<IEndDragHandler>()) h.OnEndDrag(data);
			return "swiped " + (left ? "left" : "right");
		}
	}
}
