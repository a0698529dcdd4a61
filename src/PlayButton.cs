/*
 * On click, loads the game scene; holding Escape quits the application, checked every frame.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour 
{	
	void OnClick()
	{
		Application.LoadLevel(GameData.SCENE_GAME);
	}

		void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
						Application.Quit();		
				} 
		}
}
