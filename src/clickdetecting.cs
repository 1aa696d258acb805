/*
 * Keeps the level score as "current/target" text in a GUIText and handles clicks on spawned
 * objects. Start takes the timer and target score from the scene name and writes "0/target". On
 * Fire1, Update casts a ray from this camera, and on a rigidbody hit it stores the hit position
 * and color, calls Start on that object's chack component and reads the current score back out of
 * the text. scoresCalculation combines that stored position, color and score with the static
 * destroyed count to spawn a score particle, rewrite the text and reset the count.
 */
using UnityEngine;
using System.Collections;

public class clickdetecting : MonoBehaviour
{

/// <summary>
/// Static, so one count is shared by every instance; scoresCalculation picks the reward from it and
/// sets it back to 0.
/// </summary>
public static int destroyed;
	
public int counterScore;
public int maxLevelScore;
public int levelTimer;	
public Material score10;
public Material score30;
public Material score50;
public Material score100;
public Material score150;
public Material score200;
public Material score250;
public Material score300;
public GameObject scoreParticle;
public GUIText scoreText;
public AudioClip crackSound;

private Color color;
private Vector3 hitPosition;

public void Start () {

// Scene names other than "1" to "15" keep the Inspector values for levelTimer and maxLevelScore.
if (Application.loadedLevelName=="1") {levelTimer=120; maxLevelScore=2000;}
else if (Application.loadedLevelName=="2") {levelTimer=220; maxLevelScore=3000;}
else if (Application.loadedLevelName=="3") {levelTimer=220; maxLevelScore=3000;}
else if (Application.loadedLevelName=="4") {levelTimer=180; maxLevelScore=3000;}
else if (Application.loadedLevelName=="5") {levelTimer=180; maxLevelScore=3000;}
else if (Application.loadedLevelName=="6") {levelTimer=170; maxLevelScore=5000;}
else if (Application.loadedLevelName=="7") {levelTimer=170; maxLevelScore=5000;}
else if (Application.loadedLevelName=="8") {levelTimer=170; maxLevelScore=5000;}
else if (Application.loadedLevelName=="9") {maxLevelScore=5000; levelTimer=170;}
else if (Application.loadedLevelName=="10") {levelTimer=170; maxLevelScore=5000;}
else if (Application.loadedLevelName=="11") {levelTimer=160; maxLevelScore=5000;}
else if (Application.loadedLevelName=="12") {levelTimer=160; maxLevelScore=6000;}
else if (Application.loadedLevelName=="13") {levelTimer=160; maxLevelScore=6000;}
else if (Application.loadedLevelName=="14") {levelTimer=160; maxLevelScore=7000;}
else if (Application.loadedLevelName=="15") {levelTimer=900; maxLevelScore=9000;}

// The text doubles as the score store: Update parses the number before the slash back out of it.
scoreText.text = "" + 0 + "/" + maxLevelScore;
}

public void Update () {

if(Input.GetButtonDown ("Fire1")){
Ray ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
RaycastHit hit = new RaycastHit();

// Only colliders within 60 units count, and only those with an attached rigidbody are handled.
if (Physics.Raycast (ray, out hit, 60)){
if(hit.rigidbody) {		

	hitPosition = hit.collider.transform.position;
	
	// Names outside this list leave color at its previous value, or at the default Color before
	// any match.
	if(hit.collider.name == "yellow(Clone)")
		{color=Color.yellow;}
	else if(hit.collider.name == "red(Clone)")
		{color=Color.red;}
	else if(hit.collider.name == "blue(Clone)")
		{color=Color.blue;}
	else if(hit.collider.name == "green(Clone)")
		{color=Color.green;}
	else if(hit.collider.name == "orange(Clone)")
		{color=new Color(1, 0.6f, 0);}
		
	hit.collider.gameObject.GetComponent<chack>().Start();
	// Takes the score from the text before the slash, so "120/2000" gives 120; scoresCalculation
	// adds to or subtracts from this value.
	counterScore = int.Parse(scoreText.guiText.text.Substring(0, scoreText.guiText.text.IndexOf("/")));
	}
}
}
}

public IEnumerator playCrackSound() { 
	GetComponent<AudioSource>().PlayOneShot(crackSound); 
	// Waits for the length of the AudioSource's assigned clip, which need not be crackSound;
	// nothing runs after the wait.
	yield return new WaitForSeconds (GetComponent<AudioSource>().clip.length);
}

public void scoresCalculation() {

// Counts 3 to 8 give 30, 50, 100, 150, 200 or 250 points and counts above 8 give 300. Each of
// these plays the crack sound and spawns a particle with the matching material, tinted by the last
// clicked color.
if(destroyed==3) {
StartCoroutine (playCrackSound());
// The particle is placed at the hit object's position, shifted 0.3 units toward negative z.
GameObject stars = Instantiate(scoreParticle, hitPosition-new Vector3(0,0,0.3f),Quaternion.identity) as GameObject;
stars.renderer.material=score30;
stars.renderer.material.color=color;
scoreText.text = "" + (counterScore+30) + "/" + maxLevelScore;
} else if (destroyed==4) {
StartCoroutine (playCrackSound());
GameObject stars50 = Instantiate(scoreParticle, hitPosition-new Vector3(0,0,0.3f),Quaternion.identity) as GameObject;
stars50.renderer.material=score50;
stars50.renderer.material.color=color;
scoreText.text = "" + (counterScore+50) + "/" + maxLevelScore;
} else if (destroyed==5) {
StartCoroutine (playCrackSound());
GameObject stars100 = Instantiate(scoreParticle, hitPosition-new Vector3(0,0,0.3f),Quaternion.identity) as GameObject;
stars100.renderer.material=score100;
stars100.renderer.material.color=color;
scoreText.text = "" + (counterScore+100) + "/" + maxLevelScore;
} else if (destroyed==6) {
StartCoroutine (playCrackSound());
GameObject stars150 = Instantiate(scoreParticle, hitPosition-new Vector3(0,0,0.3f),Quaternion.identity) as GameObject;
stars150.renderer.material=score150;
stars150.renderer.material.color=color;
scoreText.text = "" + (counterScore+150) + "/" + maxLevelScore;
} else if (destroyed==7) {
StartCoroutine (playCrackSound());
GameObject stars200 = Instantiate(scoreParticle, hitPosition-new Vector3(0,0,0.3f),Quaternion.identity) as GameObject;
stars200.renderer.material=score200;
stars200.renderer.material.color=color;
scoreText.text = "" + (counterScore+200) + "/" + maxLevelScore;
} else if (destroyed==8) {
StartCoroutine (playCrackSound());
GameObject stars250 = Instantiate(scoreParticle, hitPosition-new Vector3(0,0,0.3f),Quaternion.identity) as GameObject;
stars250.renderer.material=score250;
stars250.renderer.material.color=color;
scoreText.text = "" + (counterScore+250) + "/" + maxLevelScore;
} else if (destroyed>8) {
StartCoroutine (playCrackSound());
GameObject stars300 = Instantiate(scoreParticle, hitPosition-new Vector3(0,0,0.3f),Quaternion.identity) as GameObject;
stars300.renderer.material=score300;
stars300.renderer.material.color=color;
scoreText.text = "" + (counterScore+300) + "/" + maxLevelScore;
}

else if (destroyed<2) {
// Counts of 0 or 1 spawn a particle with the score10 material and take a penalty without playing a
// sound.
GameObject stars10 = Instantiate(scoreParticle, hitPosition-new Vector3(0,0,0.3f),Quaternion.identity) as GameObject;
stars10.renderer.material=score10;
stars10.renderer.material.color=color;
// The 50-point penalty is floored at zero: 120 becomes 70, and 30 shows 0.
if (counterScore>=50) scoreText.text = "" + (counterScore-50) + "/" + maxLevelScore;
else scoreText.text = "0/" + maxLevelScore;
}
// Runs after every branch, including a count of exactly 2, which matches none of them, so each
// call starts the next count from zero.
destroyed=0;
}
}
