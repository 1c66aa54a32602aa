/*
 * Replays the object's "default" animation every 2.1 seconds, starting 2.1 seconds after Start.
 */
using UnityEngine;

public class playerBehaviour : MonoBehaviour {
	
	public float playTime;
	
	public void Start(){
		playTime = Time.time + 2.1f;
	}
	
 	public void Update () {
 	
		if(playTime <= Time.time){
			animation.Play("default");
			playTime = Time.time + 2.1f;
		}
	}
}
