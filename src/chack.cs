using System;

[System.Serializable]
public class chack : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject particle;
	private bool count = true;
	public float objectPropotion = 1.8f;
	private float increaseDistanceBetweenObject = 1.5f; //Ten parametr odpowiada za zwiększanie odległości, gdy zbijemy prawidłowe kwadraty, tak, aby te dalej niżej były łatwiejsze do zbicia
	public chack()
	{
	}
	public virtual void  Start()
	{
		int width = UnityEngine.Screen.width;
		int height = UnityEngine.Screen.height;
		// The screen's aspect: a 1920x1080 screen gives 1.78.
		float ratio = (float) width / height;
		UnityEngine.GameObject container;
		UnityEngine.Vector3 rigidbodyPosition;
		UnityEngine.Vector3 childPosition;
		float sqrDistance;
		UnityEngine.Color[] anim;
		container = UnityEngine.GameObject.Find("Container");
		rigidbodyPosition = this.gameObject.rigidbody.position;
		rigidbodyPosition.z = 0;
		this.gameObject.rigidbody.position = rigidbodyPosition;
		UnityEngine.Vector3 position = transform.position;
		// Counts the clicked block itself; later matches add one each.
		clickdetecting.destroyed++;
		foreach (UnityEngine.Transform child in container.transform)
		{
			childPosition = child.position;
			childPosition.z = 0;
			child.position = childPosition;
			position.z = 0;
			sqrDistance = (child.position - position).sqrMagnitude;
			// Compares squared distances: a match is the same tag, not the block itself, and
			// within the limit, e.g. 1.5 times 1.78 over 1.8 is about 1.48.
			if (!(sqrDistance <= 0.0001f) && !(sqrDistance >= increaseDistanceBetweenObject * ratio / objectPropotion) && (this.gameObject.tag == child.gameObject.tag))
			{
				anim = particle.GetComponent<UnityEngine.ParticleAnimator>().colorAnimation;
				anim[0] = UnityEngine.Color.white;
				anim[1] = UnityEngine.Color.white;
				anim[2] = UnityEngine.Color.white;
				anim[3] = UnityEngine.Color.white;
				anim[4] = UnityEngine.Color.white;
				// Writing the array back is needed for the color change to reach the prefab.
				particle.GetComponent<UnityEngine.ParticleAnimator>().colorAnimation = anim;
				UnityEngine.Object.Instantiate(particle, transform.position, transform.rotation);
				UnityEngine.Object.Instantiate(particle, child.position, child.rotation);
				// Destroy takes effect at frame end, so the child list stays intact for this loop.
				UnityEngine.Object.Destroy(child.gameObject);
				clickdetecting.destroyed++;
				// Each match widens the limit for later children in the same pass.
				increaseDistanceBetweenObject++;
			}
		}
		// Scores are added only while the game is not paused.
		if (clickdetecting.destroyed > 0)
		{
			if (UnityEngine.Time.timeScale != 0)
			{
				UnityEngine.Camera.main.GetComponent<clickdetecting>().scoresCalculation();
			}
		}
		else
		{
			clickdetecting.destroyed = 0;
		}
		// The clicked block is always removed, match or not.
		UnityEngine.Object.Destroy(gameObject);
	}
	public virtual void  Main()
	{
	}
}
