/*
 * Shows a bucket for 1.5 seconds, hides it, and 0.15 seconds later spawns a random bucketo prefab
 * at (0,6,0) and destroys itself; the saved score widens the choice.
 */
using UnityEngine;
using System.Collections;

public class scriptBucket : MonoBehaviour {
	
	public GameObject[] bucketo;
	public int scoreSave;
	private float hideTime;
	private int bucketCount;
	
	// Use this for initialization
	void Start () {
		collider.enabled = true;
		renderer.enabled = true;
		hideTime = Time.time + 1.5f;
		bucketCount = 2;
		
	}
	
	// Update is called once per frame
	void Update () {
		scoreSave = PlayerPrefs.GetInt("SCORE");
		
		if(scoreSave >= 60)
			bucketCount = 3;
		if(scoreSave >= 180)
			bucketCount = 4;
		if(scoreSave >= 300)
			bucketCount = 5;
		if(scoreSave >= 600)
			bucketCount = 6;
		
		if(Time.time >= hideTime){
			hideTime = Time.time + 1.5f;
			renderer.enabled = false;
		
			StartCoroutine(Created());
				
			}
			
		}
	
	IEnumerator Created(){
		yield return new WaitForSeconds(0.15f);

		// Random.Range excludes its int maximum, so bucketCount 2 picks index 0 or 1, and a score
		// of 300 allows 0 to 4.
		Instantiate(bucketo[Random.Range(0,bucketCount)], new Vector3(0,6,0), transform.rotation);
		Destroy(gameObject);
	}
}
