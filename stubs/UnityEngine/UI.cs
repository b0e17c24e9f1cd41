// Stand-in for Unity's UI (UnityEngine.UI): Text and Image keep their state; nothing is drawn.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public float fillAmount = 1;
		public Sprite sprite;
	}
}

// Named only in the scripts' using lines; nothing in them is called.
namespace UnityEngine.EventSystems { }
namespace PathologicalGames { }
