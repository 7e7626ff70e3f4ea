// Stand-ins for Unity's ScrollRect and HorizontalLayoutGroup: a swipe that starts on a scroll rect drags its
// content sideways by the finger's travel and raises onValueChanged; a layout group lines up its active
// children left to right at the end of each frame.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class ScrollRect : Behaviour
	{
		public RectTransform content;
		public UnityEvent onValueChanged = new UnityEvent();

		// The rect's own area: its size around its position.
		internal bool Contains(Vector3 p)
		{
			RectTransform r = transform as RectTransform;
			if (r == null) return false;
			Vector3 c = r.position;
			return Mathf.Abs(p.x - c.x) <= r.sizeDelta.x / 2 && Mathf.Abs(p.y - c.y) <= r.sizeDelta.y / 2;
		}

		internal static void Drag(Vector3 from, Vector3 to)
		{
			foreach (GameObject g in Engine.SceneOrder())
			{
				ScrollRect s = g.GetComponent<ScrollRect>();
				if (s == null || !s.isActiveAndEnabled || s.content == null || !s.Contains(from)) continue;
				s.content.position = s.content.position + new Vector3(to.x - from.x, 0, 0);
				s.onValueChanged.Invoke();
				return;
			}
		}
	}

	public class HorizontalLayoutGroup : Behaviour
	{
		public float spacing = 100f;

		internal static void LayOut()
		{
			foreach (GameObject g in Engine.SceneOrder())
			{
				HorizontalLayoutGroup h = g.GetComponent<HorizontalLayoutGroup>();
				if (h == null || !h.isActiveAndEnabled) continue;
				int i = 0;
				foreach (Transform child in g.transform.children)
				{
					if (!child.gameObject.activeSelf || child.destroyed) continue;
					child.localPosition = new Vector3(i * h.spacing, 0, 0);
					i++;
				}
			}
		}
	}
}
