/*
 * Has empty Start and Update, so the component does nothing.
 */
using UnityEngine;

public class scriptParticle : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
		
	}
	
	
}
