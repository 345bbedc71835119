using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

public class Tests {
	private static string Serve(params string[] args) {
		byte[] body = new byte[100000];
		Random.Shared.NextBytes(body);
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		Task<string> request = Task.Run(() => {
			using TcpClient client = listener.AcceptTcpClient();
			NetworkStream stream = client.GetStream();
			string line = new StreamReader(stream).ReadLine();
			stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\n\r\n"));
			stream.Write(body);
			return line;
		});
		Player.Main(args);
		listener.Stop();
		Assert.Equal(body, WWW.loaded.bytes);
		return request.Result;
	}

	[Fact]
	public void LoadFileLoadsThePreview() {
		Assert.Equal("GET http://www.studio.example/previews/game/asset/fp.unity3d HTTP/1.1", Serve("LoadFile"));
	}

	[Fact]
	public void ClickLoadsTheSeasonFullScreen() {
		// Cleared so the FPCanPlay check cannot pass on a value left by another test.
		PlayerPrefs.values.Clear();
		Assert.Equal("GET http://games-en.example/webgames/Winter.unity3d HTTP/1.1", Serve("WebStartScene", "Winter", "EN"));
		// Main set the width to 100, so matching 1920 shows SetResolution got the display size.
		Assert.Equal(Screen.currentResolution.width, Screen.width);
		Assert.Equal("True", PlayerPrefs.values["FPCanPlay"]);
	}

	[Fact]
	public void LoadOnStartStaysInTheWindow() {
		Assert.Equal("GET http://games-nl.example/webgames/Spring.unity3d HTTP/1.1", Serve("WebStartScene", "Spring", "NL", "onstart"));
		Assert.NotEqual(Screen.currentResolution.width, Screen.width);
	}
}
