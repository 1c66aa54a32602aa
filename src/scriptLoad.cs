/*
 * Draws a full-screen background and an image button, starting three quarters down the screen,
 * that loads Scene_001.
 */
using UnityEngine;

public class scriptLoad : MonoBehaviour {
	
	public Texture2D background;
	public Texture2D rePlay;
	
	void OnGUI(){
		GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), background);
		
		if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.75f ,Screen.width*0.5f,Screen.height*0.5f),rePlay, "Label")){
				Application.LoadLevel("Scene_001");
			}
		}
	
}
