// Stand-in for Unity's value types and math (UnityEngine), with the members and operators the scripts use.
using System;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
	public Vector2 normalized { get { float m = magnitude; return m > 0 ? this / m : new Vector2(0, 0); } }
	public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
	public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
	public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
	public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
	public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
	public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	public override bool Equals(object o) { return o is Vector2 && this == (Vector2)o; }
	public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode(); }
	public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ")"; }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
}

public struct Vector4 {
	public float x, y, z, w;
	public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
	public static bool operator !=(Rect a, Rect b) { return !(a == b); }
	public override bool Equals(object o) { return o is Rect && this == (Rect)o; }
	public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ width.GetHashCode() ^ height.GetHashCode(); }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public Color(float r, float g, float b) : this(r, g, b, 1) { }
	public static bool operator ==(Color p, Color q) { return p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a; }
	public static bool operator !=(Color p, Color q) { return !(p == q); }
	public override bool Equals(object o) { return o is Color && this == (Color)o; }
	public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode(); }
}

public static class Mathf {
	public const float Rad2Deg = (float)(180 / Math.PI);
	public static float Abs(float f) { return Math.Abs(f); }
	public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	// Halves go to the even number, as in Unity.
	public static int RoundToInt(float f) { return (int)Math.Round(f); }
}

public static class Random {
	static System.Random random = new System.Random();
	// The max is excluded.
	public static int Range(int min, int max) { return random.Next(min, max); }
}

public static class Time {
	public static float time;
	public static float deltaTime;
}

public enum TouchPhase { Began, Moved }

public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
}

// Settable by the host: the mouse, the touches and the wheel of this frame.
public static class Input {
	public static Vector3 mousePosition;
	public static bool mouse_button;
	public static bool mouse_button_up;
	public static float scroll_wheel;
	public static Touch[] touches = new Touch[0];
	public static int touchCount { get { return touches.Length; } }
	public static Touch GetTouch(int index) { return touches[index]; }
	public static bool GetMouseButton(int button) { return mouse_button; }
	public static bool GetMouseButtonUp(int button) { return mouse_button_up; }
	public static float GetAxis(string axis) { return axis == "Mouse ScrollWheel" ? scroll_wheel : 0; }
}

public static class Screen {
	public static int width = 640;
	public static int height = 1136;
}

public enum SystemLanguage { English, Japanese }

public enum RuntimePlatform { Android, IPhonePlayer }

public static class Application {
	public static string dataPath = AppContext.BaseDirectory;
	public static SystemLanguage systemLanguage = SystemLanguage.English;
	public static RuntimePlatform platform = RuntimePlatform.Android;

	public static void OpenURL(string url) {
		Console.WriteLine("[open url] " + url);
	}
}

}
