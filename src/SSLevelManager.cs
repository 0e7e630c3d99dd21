/*
 * Records the chosen level index, then loads the scene named level plus that number, so 3 loads
 * level3.
 */
using UnityEngine;

public class SSLevelManager {
	private static SSLevelManager _instance;

	public int levelScore = 0;

	public bool fromGameScreen = false;
	public int currentLevel;

	public static SSLevelManager instance {
		get {
			if(_instance==null){
				_instance = new SSLevelManager();
			}
			return _instance;
		}
	}

	public void loadLevel(int level){
		currentLevel = level;
		Application.LoadLevel ("level"+level);
	}
}
