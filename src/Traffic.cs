/*
 * Moves a traffic object along its local +z at 3 units per second, because Start subtracts speed
 * -3 from zero. It moves only when play is neither paused nor dead, or always in scene 0. A
 * "missile" hit destroys both objects, plays a blast sound and shows a 1.5-second effect.
 */
using UnityEngine;

public class Traffic : MonoBehaviour {
	private float speed=-3.0f;
	Vector3 myPos;
	public AudioClip blastSound;
	public GameObject blastEffect;	

	// Use this for initialization
	void Start () {
		myPos.z -= speed;
		
	}

	void LateUpdate () {
		if (!GM.pause && !GM.dead) {
			transform.Translate (myPos * Time.deltaTime);
		}else if(Application.loadedLevel==0){
			transform.Translate (myPos * Time.deltaTime);
		}
	}


	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag=="missile"){
			Destroy(col.gameObject);
			AudioSource.PlayClipAtPoint(blastSound,transform.position);
			GameObject blast=Instantiate(blastEffect,transform.position,Quaternion.identity) as GameObject;
			Destroy(blast,1.5f);
			Destroy(gameObject);
		}
		
	}



}
