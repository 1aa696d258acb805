/*
 * Shows the texture for this scene: scene index 3 uses element 0.
 */
using UnityEngine;

public class levelChange : MonoBehaviour
{
	public Texture[] texturesArray;
	public void Start () {
		GetComponent<GUITexture>().texture = texturesArray[Application.loadedLevel-3];
	}
}
