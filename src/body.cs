/*
 * Turns off gravity on this rigidbody once it touches an object named "road".
 */
using UnityEngine;

public class body : MonoBehaviour {



	void OnCollisionEnter(Collision obj){
		if(obj.gameObject.name=="road"){ 
			rigidbody.useGravity=false;
		}
	}
}
