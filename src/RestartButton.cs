using UnityEngine;

public class RestartButton : MonoBehaviour 
{	
	void OnClick()
	{
		// A non-additive load rebuilds every scene object except those kept by DontDestroyOnLoad.
		Application.LoadLevel(Application.loadedLevel); //reloads the current scene
	}
}
