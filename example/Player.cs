/*
 * Sets up a 100 by 100 screen on a 1920 by 1080 display with a mouse click pending, then plays
 * either the LoadFile script or a WebStartScene configured from the arguments: season, language
 * and an optional "onstart".
 */
using UnityEngine;

public static class Player {
	public static void Main(string[] args) {
		Screen.width = 100;
		Screen.height = 100;
		Screen.currentResolution = new Resolution(1920, 1080);
		Input.mousePosition = new Vector2(50, 50);
		// The pending click is consumed by the first GUI.Button drawn, whatever its rectangle.
		Input.click = true;
		if (args[0] == "LoadFile") {
			new LoadFile().Play();
			return;
		}
		WebStartScene scene = new WebStartScene();
		scene.aSeasonData = Enum.GetValues<WebStartScene.Season>().Select(season => new WebStartScene.SeasonData {
			SeasonName = season,
			BtnTexture = new Texture2D(100, 100),
			BackgroundColor = new Color((int)season / 4f, 0.5f, 0.5f),
			UrlNL = "http://games-nl.example/webgames/" + season + ".unity3d",
			UrlEN = "http://games-en.example/webgames/" + season + ".unity3d"
		}).ToArray();
		scene.emptyLoadingTex = scene.fullLoadingTex = new Texture2D(80, 10);
		scene.loadingText = new Texture2D(60, 15);
		scene.hoverFactor = 5;
		scene.currSeason = Enum.Parse<WebStartScene.Season>(args[1]);
		scene.currLanguage = Enum.Parse<WebStartScene.Language>(args[2]);
		scene.bLoadOnStart = args.Length > 3 && args[3] == "onstart";
		scene.Play();
	}
}
