/*
 * Turns the object by speedDirections degrees once per LateUpdate frame.
 */
using UnityEngine;

public class rotatObject : MonoBehaviour {
	public Vector3 speedDirections;
	void LateUpdate(){
		gameObject.transform.Rotate(speedDirections);
	}
}
