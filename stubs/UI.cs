// Stand-in for Unity's UI: UnityEngine.Events, UnityEngine.EventSystems and UnityEngine.UI, with
// only the members the scripts and the example use. Nothing is drawn; the example prints them.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public delegate void UnityAction<T0, T1> (T0 arg0, T1 arg1);

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call)
		{
			listeners.Add (call);
		}

		/// <summary>
		/// A listener that throws is logged and the others still run, as in Unity.
		/// </summary>
		public void Invoke ()
		{
			foreach (UnityAction call in listeners.ToArray ()) {
				try {
					call ();
				} catch (System.Exception e) {
					Debug.LogException (e);
				}
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerEnterHandler
	{
		void OnPointerEnter (PointerEventData eventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit (PointerEventData eventData);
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

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent ();

		/// <summary>
		/// A copy starts with no listeners of its own.
		/// </summary>
		internal override Component Clone ()
		{
			Button copy = (Button)base.Clone ();
			copy.onClick = new UnityEvent ();
			return copy;
		}
	}

	/// <summary>
	/// Options are plain strings here.
	/// </summary>
	public class Dropdown : Behaviour
	{
		public List<string> options = new List<string> ();
		public int value;

		public void ClearOptions ()
		{
			options.Clear ();
		}

		public void AddOptions (List<string> newOptions)
		{
			options.AddRange (newOptions);
		}
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class VerticalLayoutGroup : Behaviour
	{
	}

	public class ContentSizeFitter : Behaviour
	{
	}
}
