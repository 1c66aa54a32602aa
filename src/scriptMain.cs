/*
 * Runs the main round: a click raycasts into the scene, a hit on a "bucketRed" object adds 10
 * points and plays water effects, a "bucketBlue" hit costs a life, and at zero lives the game-over
 * scene loads after half a second. The score is copied into PlayerPrefs "SCORE" every frame so the
 * other screens can read it, and OnGUI draws the score and lives.
 */
using UnityEngine;
using System.Collections;

public class scriptMain : MonoBehaviour {
	
	public GameObject[] bucket;
	private Animator buckAnimR;
	private Animator buckAnimB;
	
	public GameObject player;
	
	private int score;
	private int life;
	private Animator anim;
	
	public Texture2D scoreBar;
	public Texture2D lifeIcon;
	
	public ParticleSystem water;
	public ParticleSystem water2;
	public ParticleSystem water3;
	
	
	public GUIStyle font;
	
	
	// Use this for initialization
	void Start () {
		score = 0;
		life = 3;
		Instantiate(bucket[0]);
		anim = (Animator)player.GetComponent(typeof(Animator));
	}
	
	// Update is called once per frame
	void Update () {
		
		PlayerPrefs.SetInt("SCORE",score);
		
		if(Input.GetMouseButtonDown(0)){
			RaycastHit hit = new RaycastHit();
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// The ray reaches 99 units; a miss leaves score and lives unchanged, but the life
			// check below still runs.
			if(Physics.Raycast(ray, out hit, 99)){
				
				if(hit.transform.tag == "bucketRed"){
					anim.animation.Play("water01");
					Instantiate(water);
					Instantiate(water2);
					Instantiate(water3);
					
					GameObject redBucket = GameObject.Find(hit.collider.gameObject.name);
						// Disabling the collider keeps a later click from hitting the same bucket
						// and scoring twice while it falls.
						redBucket.collider.enabled = false;
						buckAnimR = (Animator)redBucket.GetComponent(typeof(Animator));
						buckAnimR.animation.Play("WaterDrop");
						score = score+10;
						
						
				}
				
				else if(hit.transform.tag == "bucketBlue"){
					anim.animation.Play("bucket01");
					audio.Play();
					
					GameObject blueBucket = GameObject.Find(hit.collider.gameObject.name);
						blueBucket.collider.enabled = false;
						buckAnimB = (Animator)blueBucket.GetComponent(typeof(Animator));
						buckAnimB.animation.Play("BucketDrop");
						life--;
						
				}
				
				else if(hit.transform.tag == "Player"){
					anim.animation.Play("idle01");
				}
				
			}
			
				if(life <= 0){
				StartCoroutine(GameOver());
					PlayerPrefs.SetInt("SCORE",score);
				}
		}
	}
	
	IEnumerator GameOver(){
		
		// The half-second delay lets OnGUI show the GAME OVER label before Scene_002 loads.
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Scene_002");
	}
	
	
	void OnGUI() {
		if(life <= 0)
			GUI.Label(new Rect(Screen.width / 2 - 25, Screen.height / 2 - 50, 150, 20), "GAME OVER!", font);
		
		GUI.DrawTexture(new Rect(Screen.width - 224, 10, 214 ,57), scoreBar);
		GUI.Label(new Rect(Screen.width - 213, 21, 200, 57), score.ToString(), font);
		GUI.DrawTexture(new Rect(10, 10, 50, 36), lifeIcon);
		GUI.Label(new Rect(70, 18, 75, 73), " = " + life.ToString(), font);
		

		
		
		
	}
}
