// Stand-in for the NGUI widget library, written from the scripts' calls: widgets keep what the scripts set on them
// (colour, depth, text, texture, clip range) and draw nothing; the example prints them.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = new Color(1, 1, 1);
	public int depth;
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UITexture : UIWidget {
	public Texture mainTexture;
}

public class UISlicedSprite : UIWidget {
	public enum Type { Simple, Sliced, Tiled }
	public virtual Type type { get { return Type.Sliced; } }
}

public class UIPanel : MonoBehaviour {
	public Vector4 clipRange;
}

public class UIDraggablePanel : MonoBehaviour {
	public bool pressed;
	public void Press(bool input_pressed) { pressed = input_pressed; }
}

public static class NGUITools {
	public static T FindInParents<T>(GameObject go) where T : Component {
		for (Transform t = go.transform; t != null; t = t.parent) {
			T found = t.GetComponent<T>();
			if (found != null) return found;
		}
		return null;
	}

	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }
}
