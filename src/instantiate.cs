/*
 * Spawns a random prefab from ballsArray as a child of this object whenever accumulated frame time
 * reaches instantiateSpeed. Start sets the interval by scene index and stores the screen aspect
 * ratio. Update uses that ratio to widen the horizontal spawn range and to resize each spawn.
 * After a spawn, time is reset to a per-level value, often negative, so the real gap is
 * instantiateSpeed minus that value.
 */
using UnityEngine;

public class instantiate : MonoBehaviour
{

public Transform[] ballsArray;
private float instantiateSpeed = 0.35f;
public float randomfloat;

private float time = 0;
private float proportion;

private float ww;
private float hh;

public float objectPropotion = 1.8f;
public float leftLimitObjects = -1.1f;
public float rightLimitObjects = 1.5f;

public void Start () {
if (Application.loadedLevel==11) instantiateSpeed=0.36f;
else if (Application.loadedLevel==12) instantiateSpeed=0.36f;
else if (Application.loadedLevel==13) instantiateSpeed=0.4f;
else if (Application.loadedLevel==14) instantiateSpeed=0.4f;
else if (Application.loadedLevel==15) instantiateSpeed=0.4f;

ww = Screen.width;
hh = Screen.height;
proportion = ww/hh;
}

public void Update () {

	time += Time.deltaTime;
	
	if(time >= instantiateSpeed) {	
	
	// The range -0.4 to Length-0.6 rounds to 0 through Length-1; with 3 prefabs, -0.4 to 2.4 gives
	// 0, 1 or 2.
	float randomnum = Mathf.Round(Random.Range(-0.4f, ballsArray.Length-0.6f));
	Transform toInstantiate = Instantiate(ballsArray[(int)randomnum], new Vector3(Random.Range(leftLimitObjects*proportion, rightLimitObjects*proportion), transform.position.y, 0), transform.rotation) as Transform;
	toInstantiate.parent = transform;
	toInstantiate.Rotate(0,0,0);
	// Each axis is multiplied by aspect divided by objectPropotion: at 16:9 that is 1.778/1.8,
	// about 0.99.
	toInstantiate.renderer.transform.localScale = new Vector3(toInstantiate.transform.localScale.x*proportion/objectPropotion
	, toInstantiate.transform.localScale.y*proportion/objectPropotion, toInstantiate.transform.localScale.z*proportion/objectPropotion);
	
	// Levels 1 to 5 wait 0.35+0.2 = 0.55 s, levels 6 to 12 about 0.45 s, and levels 13 to 15 wait
	// 0.4−0.1 = 0.3 s. Any other index leaves time unchanged, so a spawn happens on every later
	// frame.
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
	else if(Application.loadedLevel == 11) time=-0.1f;
	else if(Application.loadedLevel == 12) time=-0.1f;
	else if(Application.loadedLevel == 13) time=0.1f;
	else if(Application.loadedLevel == 14) time=0.1f;
	else if(Application.loadedLevel == 15) time=0.1f;
	}
}
}
