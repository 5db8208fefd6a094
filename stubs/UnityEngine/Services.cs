// Stand-in for Unity's services (UnityEngine): saved preferences, sound, animation, cameras, raycasts, resources and
// the immediate GUI. Nothing is rendered or heard: what a player would see or hear is printed.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

public static class PlayerPrefs {
	static Dictionary<string, string> values = new Dictionary<string, string>();
	static string file;

	// Host: keeps the preferences in this file from one start to the next; without it they stay in memory.
	public static void use_file(string path) {
		file = path;
		values.Clear();
		if (path != null && File.Exists(path)) {
			foreach (string line in File.ReadAllLines(path)) {
				int tab = line.IndexOf('\t');
				if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
		}
	}

	public static bool HasKey(string key) { return values.ContainsKey(key); }
	public static int GetInt(string key) { return HasKey(key) ? int.Parse(values[key]) : 0; }
	public static void SetInt(string key, int value) { values[key] = value.ToString(); }
	public static string GetString(string key) { return HasKey(key) ? values[key] : ""; }
	public static void SetString(string key, string value) { values[key] = value; }
	public static void DeleteKey(string key) { values.Remove(key); }
	public static void DeleteAll() { values.Clear(); }

	public static void Save() {
		if (file == null) return;
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, string> pair in values) lines.Add(pair.Key + "\t" + pair.Value);
		File.WriteAllLines(file, lines);
	}
}

public class AudioClip : Object { }

public class AudioSource : Behaviour {
	public AudioClip clip;
	public void Play() { Console.WriteLine("[sound] " + name + " plays " + clip.name); }
	public void Stop() { Console.WriteLine("[sound] " + name + " stops"); }
	public void PlayOneShot(AudioClip one_shot) { Console.WriteLine("[sound] " + name + " plays " + one_shot.name); }
}

public class RuntimeAnimatorController : Object { }

// Plays no clips: it only says which state it was asked for.
public class Animator : Behaviour {
	public RuntimeAnimatorController runtimeAnimatorController;
	public void Play(string state) { Console.WriteLine("[animation] " + name + " plays " + state); }
}

// The screen maps onto the scripts' view, 640 units wide and centred on the origin.
public class Camera : Behaviour {
	public static Camera main;
	public Rect rect = new Rect(0, 0, 1, 1);
	public float orthographicSize = 1;

	public Vector3 WorldToScreenPoint(Vector3 p) {
		float pixels = Screen.width / 640f;
		return new Vector3(p.x * pixels + Screen.width / 2f, p.y * pixels + Screen.height / 2f, p.z);
	}

	public Ray ScreenPointToRay(Vector3 p) {
		float units = 640f / Screen.width;
		return new Ray { origin = new Vector3((p.x - Screen.width / 2f) * units, (p.y - Screen.height / 2f) * units, 0) };
	}
}

public struct Ray {
	public Vector3 origin;
}

public struct RaycastHit {
	public Collider collider;
}

public class Collider : Component {
	public bool enabled = true;
}

public class BoxCollider : Collider {
	public Vector3 center;
	public Vector3 size = new Vector3(1, 1, 1);
}

public static class Physics {
	// The ray runs into the screen: the nearest enabled box that holds its x and y is hit.
	public static bool Raycast(Ray ray, out RaycastHit hit) {
		hit = new RaycastHit();
		float nearest = float.MaxValue;
		foreach (GameObject o in Host.objects) {
			BoxCollider box = o.GetComponent<BoxCollider>();
			if (box == null || !box.enabled || !o.activeInHierarchy) continue;
			Vector3 a = o.transform.to_world(box.center - box.size / 2);
			Vector3 b = o.transform.to_world(box.center + box.size / 2);
			if (Math.Min(a.x, b.x) <= ray.origin.x && ray.origin.x <= Math.Max(a.x, b.x)
				&& Math.Min(a.y, b.y) <= ray.origin.y && ray.origin.y <= Math.Max(a.y, b.y) && a.z < nearest) {
				nearest = a.z;
				hit.collider = box;
			}
		}
		return hit.collider != null;
	}
}

public class Texture : Object { }

public class TextAsset : Object {
	public string text;
}

public static class Resources {
	public static Object Load(string path) {
		string file = Path.Combine(Application.dataPath, "Resources", path + ".txt");
		return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
	}
}

public class GUIStyle {
	public int fontSize;
}

public class GUISkin {
	public GUIStyle button = new GUIStyle();
}

public static class GUI {
	public static GUISkin skin = new GUISkin();
	// Host: the buttons drawn in this frame's OnGUI.
	public static List<KeyValuePair<Rect, string>> buttons = new List<KeyValuePair<Rect, string>>();

	// True when the mouse comes up inside the button; GUI rows count from the top of the screen.
	public static bool Button(Rect position, string text) {
		buttons.Add(new KeyValuePair<Rect, string>(position, text));
		return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
	}
}

public class ExecuteInEditMode : Attribute { }
public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
public class SerializeField : Attribute { }
public class HideInInspector : Attribute { }

}
