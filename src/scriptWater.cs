/*
 * Moves the object to (0,5.1,1) when it starts and destroys it 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class scriptWater : MonoBehaviour {
	// Use this for initialization
	void Start () {
		transform.position = new Vector3(0,5.1f,1);
		StartCoroutine(Byebye());
		
	}
	
	IEnumerator Byebye(){
		yield return new WaitForSeconds(1.5f);
		Destroy(gameObject);
	}
}
