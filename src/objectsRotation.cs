using UnityEngine;

public class objectsRotation : MonoBehaviour {
	public float speed;

	// Update is called once per frame
	void Update () {
		// Spins around world up at speed radians per second.
		transform.RotateAround(Vector3.up, speed*Time.deltaTime);
	}
}
