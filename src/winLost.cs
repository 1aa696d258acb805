/*
 * Runs a level's countdown and decides win or loss when it reaches zero. Start hides the
 * end-of-level buttons and picks a time limit and target score from the scene name. Update counts
 * whole seconds down, reads the current score from another label, and at zero compares it with the
 * target. A win shows the win image, raises saved progress and plays win animations; a loss plays
 * lost animations and shows the restart and menu UI; both stop input, spawning and this script.
 */
using UnityEngine;
using System.Collections;

public class winLost : MonoBehaviour {
	public GUIText scores;
	public GUITexture winText;
	public GameObject finalLevelBackToMenu;
	public GameObject container;
	public GameObject particle;
	public GUITexture winText2;
	public GameObject nextlevel;
	public GameObject restart;
	public GameObject backtomenu;
	public GameObject mainCamera;
	public Texture LostPicture;
	int levelTimer = 0;
	float elapsedTime = 0;
	public int maxLevelScore;
	public int counterScore;
	public AudioClip winSound;
	public AudioClip lostSound;
	public bool testApp;
	
	void Start () {
		nextlevel.SetActive(false);
		restart.SetActive(false);
		backtomenu.SetActive(false);
		finalLevelBackToMenu.SetActive(false);
		// A scene name outside "1" to "15" leaves levelTimer at 0, so the outcome is decided on
		// the first frame.
		if (Application.loadedLevelName == "1") { 
			levelTimer = 120;
			maxLevelScore = 2000;
		} else if (Application.loadedLevelName == "2") { 
			levelTimer = 220;
			maxLevelScore = 3000;
		} else if (Application.loadedLevelName == "3") { 
			levelTimer = 220;
			maxLevelScore = 3000;
		} else if (Application.loadedLevelName == "4") { 
			levelTimer = 180;
			maxLevelScore = 3000;
		} else if (Application.loadedLevelName == "5") { 
			levelTimer = 180;
			maxLevelScore = 3000;
		} else if (Application.loadedLevelName == "6") { 
			levelTimer = 170;
			maxLevelScore = 5000;
		} else if (Application.loadedLevelName == "7") { 
			levelTimer = 170;
			maxLevelScore = 5000;
		} else if (Application.loadedLevelName == "8") { 
			levelTimer = 170;
			maxLevelScore = 5000;
		} else if (Application.loadedLevelName == "9") {  
			maxLevelScore = 5000;
			levelTimer = 170;
		} else if (Application.loadedLevelName == "10") {
			levelTimer = 170;
			maxLevelScore = 5000;
		} else if (Application.loadedLevelName == "11") {
			levelTimer = 160;
			maxLevelScore = 5000;
		} else if (Application.loadedLevelName == "12") {
			levelTimer = 160;
			maxLevelScore = 6000;
		} else if (Application.loadedLevelName == "13") {
			levelTimer = 160;
			maxLevelScore = 6000;
		} else if (Application.loadedLevelName == "14") { 
			levelTimer = 160;
			maxLevelScore = 7000;
		} else if (Application.loadedLevelName == "15") { 
			levelTimer = 900;
			maxLevelScore = 9000;
		} 
		Debug.Log("Application.loadedLevelName = " + Application.loadedLevelName);
	}

	void Update () {
		// Escape loads scene index 2 on any frame, whatever the countdown shows.
		if (Input.GetKeyUp(KeyCode.Escape)) Application.LoadLevelAsync (2); 
		elapsedTime += Time.deltaTime;
		// Whole seconds elapsed: with levelTimer 120 and elapsedTime 30.7, diffTime is 30 and the
		// label shows 90.
		float diffTime = Mathf.Floor(elapsedTime);
		// Runs every frame after Start, so test mode always gives 15 seconds and a target of 30.
		if (testApp) {
			levelTimer = 15;
			maxLevelScore = 30;
		}
		// The score label is read as "current/…": "1500/2000" gives 1500; text without a slash
		// makes Substring throw.
		counterScore = int.Parse(scores.guiText.text.Substring(0,scores.guiText.text.IndexOf("/")));
		if ((levelTimer - diffTime) >= 0) { 
			guiText.text = "" + (levelTimer - diffTime).ToString();
		} else {
			guiText.text = "0";
		}
		// Remaining time is exactly zero for every frame of the last second, and the first such
		// frame decides the result.
		if (((levelTimer - diffTime) == 0) & (counterScore >= maxLevelScore)) {
			winText.guiTexture.enabled = true;
			// Progress under "killredlevel" is the build index minus 3, e.g. index 7 stores 4, and
			// here it only ever rises.
			if (Application.loadedLevel < 17) {
				nextlevel.SetActive(true);
				if (PlayerPrefs.GetInt("killredlevel") < (Application.loadedLevel - 3)) PlayerPrefs.SetInt("killredlevel", (Application.loadedLevel - 3));
			} else {
				// From index 17 up the value is written even if it is lower than the saved one.
				finalLevelBackToMenu.SetActive(true);
				PlayerPrefs.SetInt("killredlevel", (Application.loadedLevel - 3));
			}
			// Every child needs an animateObject, or GetComponent gives null and the assignment
			// throws.
			foreach (Transform child in container.transform) {
				animateObject anim = child.gameObject.GetComponent<animateObject>();
				anim.winAnimation = true;
			}
			Camera.main.GetComponent<clickdetecting>().enabled = false;
			container.GetComponent<instantiate>().enabled = false;	
			// Disabling this script stops the win branch from running again on later frames.
			this.enabled = false;
			Camera.main.gameObject.GetComponent<AudioSource>().Stop();
			Camera.main.gameObject.GetComponent<AudioSource>().clip = winSound;
			Camera.main.gameObject.GetComponent<AudioSource>().Play();
		} else if (((levelTimer - diffTime) == 0) & (counterScore < maxLevelScore)) {
			killer.enable = false;
			Camera.main.GetComponent<clickdetecting>().enabled = false;
			foreach (Transform child in container.transform) {
				animateObject anim = child.gameObject.GetComponent<animateObject>();
				anim.lostAnimation = true;
				// Turning off zlock lets the lost animation move objects off the z = 0 plane and
				// rotate them about z.
				child.gameObject.GetComponent<zlock>().enabled=false;
			}
			afterGlassBrake();
			container.GetComponent<instantiate>().enabled = false;	
			this.enabled = false;
			Camera.main.gameObject.GetComponent<AudioSource>().Stop();
			Camera.main.gameObject.GetComponent<AudioSource>().clip = lostSound;
			Camera.main.gameObject.GetComponent<AudioSource>().Play();
		}
	}
	
	/// <summary>
	/// Reuses winText2 to show the lost picture, together with the restart and back-to-menu
	/// buttons.
	/// </summary>
	public void afterGlassBrake() {
		winText2.guiTexture.texture = LostPicture;
		winText2.guiTexture.enabled = true;
		backtomenu.SetActive(true);
		restart.SetActive(true);
	}
	
	/// <summary>
	/// Destroys the container's children one at a time, 1.5 seconds apart, leaving a particle
	/// effect at each position, then disables this script.
	/// </summary>
	IEnumerator Destroying () {
		foreach (Transform child in container.transform) {
			Destroy(child.gameObject);
			// All five colour stages on the particle prefab are set to white before it is cloned,
			// so each spawned effect uses white.
			var modifiedColors = particle.GetComponent<ParticleAnimator>().colorAnimation;
			modifiedColors[0] = Color.white;
			modifiedColors[1] = Color.white;
			modifiedColors[2] = Color.white;
			modifiedColors[3] = Color.white;
			modifiedColors[4] = Color.white;
			particle.GetComponent<ParticleAnimator>().colorAnimation = modifiedColors;
			Instantiate(particle, child.transform.position, child.transform.rotation);
			yield return new WaitForSeconds(1.5f);
		}
		this.enabled = false;
	}
}
