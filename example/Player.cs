using UnityEngine;

public static class Player {
	public static void Main(string[] args) {
		if (args[0] == "LoadFile") {
			new LoadFile().Play();
		}
	}
}
