/*
 * Shows a start button for one season, then downloads and loads that season's bundle in the chosen
 * language while drawing a progress bar. Start looks up currData in aSeasonData by currSeason, and
 * OnGUI and Load both rely on that lookup having run first. OnGUI draws the button until bClicked
 * is set. After that it draws the loading text and bar, which fills from nCurrentProgress as Load
 * updates it each frame. Loading begins either straight from Start when bLoadOnStart is true, or
 * from a button click, which also switches to full screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WebStartScene : MonoBehaviour {
	
	public enum Season {
		Autumn,
		Winter,
		Spring,
		Summer
	}

	public enum Language {
		NL,
		EN
	}
	
	[Serializable]
	public class SeasonData {
		public Season SeasonName;
		public Texture2D BtnTexture;
		public Color BackgroundColor;

		public string UrlNL = "http://games-nl.example/webgames/Autumn.unity3d";
		public string UrlEN = "http://games-en.example/webgames/Autumn.unity3d";
		
		/// <summary>
		/// Only Language.NL gets UrlNL, and every other value gets UrlEN.
		/// </summary>
		public string Url(Language eLang) {
			if (eLang == Language.NL) {
				return UrlNL;
			} else {
				return UrlEN;
			}
		}
	}
	
	public SeasonData[] aSeasonData;
	
	public Texture2D emptyLoadingTex;
	public Texture2D fullLoadingTex;
	public Texture2D loadingText;
	
	/// <summary>
	/// Pixels to inset the hover rect on each side. With a width of 800 and hoverFactor 10, the
	/// hover rect sits at (10,10) and is 780 by 780.
	/// </summary>
	public int hoverFactor;
	
	public Season currSeason;
	public Language currLanguage;
	
	public bool bLoadOnStart;

	private SeasonData currData;
	
	private Texture2D btnTexture;
	
	private Rect rBtnRect;
	private Rect rBtnRectHover;
	
	private bool bClicked;
	private bool bHover;
	
	private float nCurrentProgress;
	
	private Vector2 vSizeLoading;
	private Vector2 vPosLoading;

	private void Start() {
		vSizeLoading = new Vector2(emptyLoadingTex.width, emptyLoadingTex.height);
		
		// A click first switches to full screen at the monitor's resolution, so click-started
		// loading centres the bar on that resolution rather than on the current window.
		if (bLoadOnStart) {
			vPosLoading = new Vector2(Screen.width / 2f, Screen.height / 1.7f);
		} else {
			vPosLoading = new Vector2(Screen.currentResolution.width / 2f, Screen.currentResolution.height / 1.7f);
		}
		
		// Both rects use Screen.width as their height, so the button is square.
		rBtnRect = new Rect(0, 0, Screen.width, Screen.width);
		rBtnRectHover = new Rect(hoverFactor, hoverFactor, Screen.width - (hoverFactor * 2), Screen.width - (hoverFactor * 2));
		
		currData = GetData(currSeason);
		Camera.main.backgroundColor = currData.BackgroundColor;
		
		if (bLoadOnStart) {
			StartLoading(false);
		}
	}
	
	/// <summary>
	/// The first match wins when entries repeat, and null is returned when no entry matches.
	/// </summary>
	private SeasonData GetData(Season season) {
		foreach (SeasonData data in aSeasonData) {
			if (data.SeasonName == season) {
				return data;
			}
		}
		
		return null;
	}

	private void Update() {
		// Hover is set only while the pointer is strictly between 5 and 100 pixels on both axes,
		// measured from the bottom-left corner.
		if (Input.mousePosition.x > 5) {
			if (Input.mousePosition.x < 100) {
				if (Input.mousePosition.y > 5) {
					if (Input.mousePosition.y < 100) {
						bHover = true;
						return;
					}
				}
			}
		}
		
		bHover = false;
	}
	
	private void OnGUI() {
		if (!bClicked) {
			if (GUI.Button(bHover ? rBtnRectHover : rBtnRect, currData.BtnTexture, GUIStyle.none)) {
				StartLoading(true);
			}
		} else {
			GUI.DrawTexture(new Rect(vPosLoading.x - loadingText.width / 2, vPosLoading.y - loadingText.height, loadingText.width, loadingText.height), loadingText);
			
			GUI.BeginGroup(new Rect(vPosLoading.x - (vSizeLoading.x / 2), vPosLoading.y, vSizeLoading.x, vSizeLoading.y));
			{
				GUI.DrawTexture(new Rect(0, 0, vSizeLoading.x, vSizeLoading.y), emptyLoadingTex);

				// The inner group clips the full texture to the progress fraction: a 200-pixel bar
				// at 0.25 shows 50 pixels.
				GUI.BeginGroup(new Rect(0, 0, vSizeLoading.x * nCurrentProgress, vSizeLoading.y));
				{
					GUI.DrawTexture(new Rect(0, 0, vSizeLoading.x, vSizeLoading.y), fullLoadingTex);
				}
				GUI.EndGroup();
			}
			GUI.EndGroup();
		}
	}
	
	private void StartLoading(bool bFullScreen) {
		// Once this is set, OnGUI no longer draws the button, so it cannot be clicked again.
		bClicked = true;
		
		if (bFullScreen) {
			Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
		}
		
	    StartCoroutine(Load());
	}

    IEnumerator Load() {	
		Camera.main.backgroundColor = Color.white;
		
		PlayerPrefs.SetString("FPCanPlay", "True");
		
        WWW download = new WWW(currData.Url(currLanguage));

		while (!download.isDone) {
			yield return null;
			// Progress is read after each yield, so the bar updates once per frame.
			nCurrentProgress = download.progress;
		}

		download.LoadUnityWeb();
    }   
}
