/*
 * Draws the game-over screen: the saved "SCORE", a replay button that reloads Scene_001, and a
 * button that flags "Temp".
 */
using UnityEngine;

public class scriptGameOver : MonoBehaviour {
	
	public Texture2D background;
	public Texture2D rePlayBtn;
	public Texture2D scoreBar;
	public Texture2D fbBtn;
	public GUIStyle font;
	
	public int scoreSave;
	
	void OnGUI(){
		
		GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), background);
		
		if(GUI.Button(new Rect(Screen.width*0.5f - 207, Screen.height*0.57f ,414,236),rePlayBtn, "Label")){
				Application.LoadLevel("Scene_001");
			}
		
		GUI.DrawTexture(new Rect(Screen.width*0.5f - 214, Screen.height*0.42f ,428,114), scoreBar);
		GUI.Label(new Rect(Screen.width*0.5f - 198, Screen.height*0.42f + 10 ,Screen.width, Screen.height), "Score = " + PlayerPrefs.GetInt("SCORE"), font);
		
		// Temp is rewritten on every OnGUI pass, so it is 1 only on the pass that handles the
		// click, then 0 again.
		if(GUI.Button(new Rect(Screen.width*0.5f ,Screen.height - 300 ,102,102),fbBtn, "Label")){
				PlayerPrefs.SetInt("Temp",1);
			}
		else
			PlayerPrefs.SetInt("Temp",0);
	}
	
	
}
