/*
 * Draws a top-right Reset button whose click reloads the currently loaded scene afresh.
 */
using UnityEngine;

[System.Serializable]
public class backgroundScreen : MonoBehaviour {

	public GUISkin MySkin;
	public Font myFont;
	
	public void OnGUI () {
	
		GUI.skin = MySkin;
		
		if (GUI.Button(new Rect(Screen.width - 60,5,60,20), "Reset")) {
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
