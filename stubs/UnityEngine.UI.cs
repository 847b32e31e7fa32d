// Stand-in for Unity 4.6's UI (UnityEngine.UI): the fields the scripts read and write, nothing drawn.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color;
	}

	public class Slider : Behaviour {
		public float minValue, maxValue = 1;
		float current;

		/// <summary>Kept between minValue and maxValue.</summary>
		public float value {
			get { return current; }
			set { current = System.Math.Max(minValue, System.Math.Min(maxValue, value)); }
		}
	}
}
