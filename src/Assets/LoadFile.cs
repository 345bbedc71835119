/*
 * Downloads a web bundle on start, waits frame by frame until it finishes, then hands it to
 * LoadUnityWeb.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadFile : MonoBehaviour {

	IEnumerator Start() {
		WWW download = new WWW("http://www.studio.example/previews/game/asset/fp.unity3d");

		while (!download.isDone) { yield return null; }
		
		download.LoadUnityWeb();
	}

	void OnGUI() {
	}
}
