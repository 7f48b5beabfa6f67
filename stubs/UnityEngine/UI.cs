// Stand-in for Unity's UI (UnityEngine.UI), events (UnityEngine.Events) and pointer events
// (UnityEngine.EventSystems): the widgets hold their values and fire their events; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			calls.Add(call);
		}

		public void RemoveListener(UnityAction call)
		{
			calls.Remove(call);
		}

		public void RemoveAllListeners()
		{
			calls.Clear();
		}

		public void Invoke()
		{
			foreach (UnityAction call in calls.ToArray())
			{
				call();
			}
		}
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call)
		{
			calls.Add(call);
		}

		public void RemoveAllListeners()
		{
			calls.Clear();
		}

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in calls.ToArray())
			{
				call(arg0);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public GameObject pointerEnter { get; set; }
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public virtual Color color { get; set; } = Color.white;

		public RectTransform rectTransform
		{
			get { return (RectTransform)transform; }
		}

		internal override void CopyStateTo(Component clone, Dictionary<Object, Object> map)
		{
			base.CopyStateTo(clone, map);
			((Graphic)clone).color = color;
		}
	}

	public class Text : Graphic
	{
		public string text { get; set; } = string.Empty;
		public int fontSize { get; set; } = 14;
		public VerticalWrapMode verticalOverflow { get; set; }

		/// <summary>Half the font size a character.</summary>
		public float preferredWidth
		{
			// Unity measures the laid-out glyphs of the font instead of using this estimate.
			get { return (text ?? string.Empty).Length * fontSize * 0.5f; }
		}

		internal override void CopyStateTo(Component clone, Dictionary<Object, Object> map)
		{
			base.CopyStateTo(clone, map);
			((Text)clone).text = text;
			((Text)clone).fontSize = fontSize;
			((Text)clone).verticalOverflow = verticalOverflow;
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }

		internal override void CopyStateTo(Component clone, Dictionary<Object, Object> map)
		{
			base.CopyStateTo(clone, map);
			((Image)clone).sprite = (Sprite)Remap(sprite, map);
		}
	}

	public class Button : MonoBehaviour, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

		public void OnPointerClick(PointerEventData eventData)
		{
			// Only isActiveAndEnabled is checked; Unity's Button also requires the left mouse
			// button and an interactable button.
			if (isActiveAndEnabled)
			{
				onClick.Invoke();
			}
		}
	}

	public class Dropdown : MonoBehaviour
	{
		public class OptionData
		{
			public string text { get; set; }

			public OptionData(string text)
			{
				this.text = text;
			}
		}

		public class DropdownEvent : UnityEvent<int>
		{
		}

		int mValue;

		public List<OptionData> options { get; set; } = new List<OptionData>();
		public DropdownEvent onValueChanged { get; } = new DropdownEvent();

		/// <summary>A change fires onValueChanged with the new index.</summary>
		public int value
		{
			get { return mValue; }
			set
			{
				value = System.Math.Max(0, System.Math.Min(value, options.Count - 1));
				if (value == mValue)
				{
					return;
				}
				mValue = value;
				onValueChanged.Invoke(value);
			}
		}

		internal override void CopyStateTo(Component clone, Dictionary<Object, Object> map)
		{
			base.CopyStateTo(clone, map);
			Dropdown d = (Dropdown)clone;
			d.mValue = mValue;
			foreach (OptionData o in options)
			{
				d.options.Add(new OptionData(o.text));
			}
		}
	}

	public class ScrollRect : MonoBehaviour
	{
		public float verticalNormalizedPosition { get; set; }
	}
}
