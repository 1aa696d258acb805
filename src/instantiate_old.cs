/*
 * Spawns a random prefab from ballsArray under this object on a frame-time interval and textures
 * the spawned child named characterRenderPartName. Start sets instantiateSpeed by scene index and
 * stores the aspect ratio, which scales the ±1.3 x range. After each spawn, time is reset per
 * level, so levels 1 to 5 wait 0.55 s, levels 6 to 10 wait 0.45 s, and levels 11 to 15 wait just
 * instantiateSpeed.
 */
using UnityEngine;

public class instantiate_old : MonoBehaviour
{

public Transform[] ballsArray;
public Texture[] texturesArray;
public float instantiateSpeed = 0.35f;
public string characterRenderPartName = "cat";

private float time = 0;
private float proportion;

private float ww;
private float hh;

public void Start () {
if (Application.loadedLevel==11) instantiateSpeed=0.34f;
else if (Application.loadedLevel==12) instantiateSpeed=0.34f;
else if (Application.loadedLevel==13) instantiateSpeed=0.34f;
else if (Application.loadedLevel==14) instantiateSpeed=0.34f;
else if (Application.loadedLevel==15) instantiateSpeed=0.33f;

ww = Screen.width;
hh = Screen.height;
proportion = ww/hh;
}

public void Update () {

	time += Time.deltaTime;
	
	if(time >= instantiateSpeed) {	
	
	// Rounds to an index from 0 to Length-1.
	float randomnum = Mathf.Round(Random.Range(-0.4f, ballsArray.Length-0.6f));
	
	Transform toInstantiate = Instantiate(ballsArray[(int)randomnum], new Vector3(Random.Range(-1.3f*proportion, 1.3f*proportion), transform.position.y, 0), transform.rotation) as Transform;
	Component[] primitives = toInstantiate.GetComponentsInChildren(typeof(Transform));
	// The texture index equals the prefab index, so texturesArray must line up with ballsArray and
	// be at least as long.
	foreach (Transform primitive in primitives) if (primitive.name == characterRenderPartName) primitive.renderer.material.mainTexture=texturesArray[(int)randomnum];
	toInstantiate.parent = transform;
	toInstantiate.Rotate(0,0,0);
	
	if (Application.loadedLevel == 1) time=-0.2f;
	else if(Application.loadedLevel == 2) time=-0.2f;
	else if(Application.loadedLevel == 3) time=-0.2f;
	else if(Application.loadedLevel == 4) time=-0.2f;
	else if(Application.loadedLevel == 5) time=-0.2f;
	else if(Application.loadedLevel == 6) time=-0.1f;
	else if(Application.loadedLevel == 7) time=-0.1f;
	else if(Application.loadedLevel == 8) time=-0.1f;
	else if(Application.loadedLevel == 9) time=-0.1f;
	else if(Application.loadedLevel == 10) time=-0.1f;
	else if(Application.loadedLevel == 11) time=0;
	else if(Application.loadedLevel == 12) time=0;
	else if(Application.loadedLevel == 13) time=0;
	else if(Application.loadedLevel == 14) time=0;
	else if(Application.loadedLevel == 15) time=0;
	}
}
}
