/*
 * Handles objects that enter this trigger: each one is destroyed and costs a life, and the lives
 * icons are switched to match. At zero lives it stops clicking, the timer and the spawner, and
 * puts every child of container into its lost animation. It then plays a sound and, one second
 * later, shows the lost picture with restart and menu buttons. The static enable flag gates all of
 * this.
 */
using UnityEngine;
using System.Collections;

public class killer : MonoBehaviour
{
public GameObject lives0;
public GameObject lives1;
public GameObject lives2;
public GameObject lives3;
public int lives = 3;
	
public GUIText time;
public GameObject container;

public GUITexture winText2;
public GUITexture winText;
[System.NonSerialized]
public static bool enable = true;
public Texture LostPicture;
public GameObject restart;
public GameObject backtomenu;

/// <summary>
/// Static fields outlive scene loads, so this re-enables handling in each newly loaded scene.
/// </summary>
public void Start () {enable=true;}
		
public IEnumerator OnTriggerEnter (Collider collider) {
if (enable) {
		Destroy(collider.transform.gameObject);
		
		lives = lives-1;
		if (lives==3) lives3.transform.renderer.enabled=true;
		else if (lives==2) {
			lives3.transform.guiTexture.enabled=false; 
			lives2.transform.guiTexture.enabled=true;
			}
		else if (lives == 1) {
			lives3.transform.guiTexture.enabled=false; 
			lives2.transform.guiTexture.enabled=false; 
			lives1.transform.guiTexture.enabled=true;
			}
		else if (!restart.activeSelf) {
			lives3.transform.guiTexture.enabled=false; 
			lives2.transform.guiTexture.enabled=false; 
			lives1.transform.guiTexture.enabled=false;
			lives0.transform.guiTexture.enabled=true;
			
			Camera.main.GetComponent<clickdetecting>().enabled=false;
			time.GetComponent<winLost>().enabled=false;
			Camera.main.GetComponent<clickdetecting>().enabled=false;
			container.GetComponent<instantiate>().enabled=false;
			
			foreach (Transform child in container.transform)
			{
			animateObject otherscript = child.gameObject.GetComponent<animateObject>();
			otherscript.lostAnimation = true;
			child.gameObject.GetComponent<zlock>().enabled=false;
			}
			
				GetComponent<AudioSource>().Play();
				// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so this delays the lost
				// screen by one second.
				yield return new WaitForSeconds (1);
				winText2.guiTexture.texture=LostPicture;
				winText2.guiTexture.enabled=true;
				backtomenu.SetActive(true);
				restart.SetActive(true);
			}
	}
}
}
