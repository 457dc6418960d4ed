// Stand-in for Unity's UI (not rebuilt): labels and sliders hold their values; nothing is drawn.
using System;

namespace UnityEngine
{
	public class RectTransform : Component { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Slider : Component
	{
		float current;
		public float maxValue = 1f;
		public RectTransform fillRect;
		public float value
		{
			get => Math.Clamp(current, 0, maxValue);
			set => current = Math.Clamp(value, 0, maxValue);
		}
	}
}
