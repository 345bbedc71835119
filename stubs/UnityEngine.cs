// Stand-in for Unity and its web player: only what the scripts call, and the player's loop.
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour {
		private List<IEnumerator> running = new List<IEnumerator>();

		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) {
				running.Add(routine);
			}
		}

		private void Send(string message) {
			if (GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null) is IEnumerator routine) {
				StartCoroutine(routine);
			}
		}

		public void Play() {
			Send("Start");
			do {
				Send("Update");
				Send("OnGUI");
				running.RemoveAll(routine => !routine.MoveNext());
				Thread.Sleep(10);
			} while (running.Count > 0);
		}
	}

	public class WWW {
		public static WWW loaded;

		public string url;
		public byte[] bytes;

		private long read;
		private long length;
		private Task download;

		public WWW(string url) {
			this.url = url;
			download = Download();
		}

		private async Task Download() {
			using HttpClient client = new HttpClient();
			using HttpResponseMessage response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
			length = response.Content.Headers.ContentLength ?? 0;
			Stream stream = await response.Content.ReadAsStreamAsync();
			MemoryStream memory = new MemoryStream();
			byte[] buffer = new byte[8192];
			int count;
			while ((count = await stream.ReadAsync(buffer)) > 0) {
				memory.Write(buffer, 0, count);
				read += count;
			}
			bytes = memory.ToArray();
		}

		public bool isDone => download.IsCompleted;
		public float progress => length > 0 ? (float)read / length : 0;

		public void LoadUnityWeb() {
			loaded = this;
			Console.WriteLine("LoadUnityWeb " + url + " " + bytes.Length + " bytes");
		}
	}

	public record Texture2D(int width, int height);

	public record struct Color(float r, float g, float b) {
		public static Color white => new Color(1, 1, 1);
	}

	public record struct Rect(float x, float y, float width, float height);

	public record struct Vector2(float x, float y);

	public record struct Resolution(int width, int height);

	public static class Screen {
		public static int width;
		public static int height;
		public static Resolution currentResolution;

		/// <summary>
		/// The fullscreen flag is ignored, unlike Unity, which applies it.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public class Camera {
		public static Camera main = new Camera();

		public Color backgroundColor;
	}

	public static class Input {
		public static Vector2 mousePosition;
		public static bool click;
	}

	public class GUIStyle {
		public static GUIStyle none = new GUIStyle();
	}

	public static class GUI {
		/// <summary>
		/// Ignores position and mouse: hands the pending Input.click to whichever button is drawn
		/// first, then clears it, unlike Unity, which reports only a click inside the button.
		/// </summary>
		public static bool Button(Rect position, Texture2D image, GUIStyle style) {
			Console.WriteLine("Button " + position);
			bool clicked = Input.click;
			Input.click = false;
			return clicked;
		}

		public static void DrawTexture(Rect position, Texture2D image) {
			Console.WriteLine("DrawTexture " + position);
		}

		public static void BeginGroup(Rect position) {
			Console.WriteLine("BeginGroup " + position);
		}

		public static void EndGroup() {
		}
	}

	public static class PlayerPrefs {
		public static Dictionary<string, string> values = new Dictionary<string, string>();

		/// <summary>
		/// Kept only in memory, unlike Unity, which saves preferences between runs.
		/// </summary>
		public static void SetString(string key, string value) {
			values[key] = value;
		}
	}
}
