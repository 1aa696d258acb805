/*
 * On each physics step, pins the rigidbody to the z = 0 plane and zeroes its z rotation.
 */
using UnityEngine;

public class zlock : MonoBehaviour {

		void FixedUpdate () {
		rigidbody.position = new Vector3(rigidbody.position.x, rigidbody.position.y, 0f);
		Vector3 rotation = rigidbody.rotation.eulerAngles;
		rotation.z = 0;
		rigidbody.rotation = Quaternion.Euler(rotation);
    }
}
