/*
 * Draws the main menu: a play button that loads Scene_Load, and two buttons that open web pages in
 * the browser.
 */
using UnityEngine;

public class scriptMainMenu : MonoBehaviour {
	
	public Texture2D background;
	public Texture2D playBtn;
	public Texture2D chlngBtn;
	public Texture2D fbBtn;
	
	
	void OnGUI(){
			
		GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), background);
		
		if(GUI.Button(new Rect(Screen.width*0.5f - 207, Screen.height*0.42f ,414,236),playBtn, "Label")){
				Application.LoadLevel("Scene_Load");
			}
						
		// Sits 250 pixels below the play button's top, 14 pixels under its 236-pixel height.
		if(GUI.Button(new Rect(Screen.width*0.5f - 207, Screen.height*0.42f + 250 ,414,156),chlngBtn, "Label")){
				Application.OpenURL("http://www.alsa.org/");
			}
		
		if(GUI.Button(new Rect(Screen.width - 120 , Screen.height - 120 ,102,102),fbBtn, "Label"))
				Application.OpenURL("https://www.facebook.com/examplegamestudio");
		
		
	}
}
