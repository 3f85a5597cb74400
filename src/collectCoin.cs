using UnityEngine;

public class collectCoin : MonoBehaviour {
	GameObject player;
	GameObject gm;
	float distance;
	bool collected;
	// Use this for initialization
	void Awake () {
		player=GameObject.Find("player");
		gm=GameObject.Find("A_Manager");
	}
	
	// Update is called once per frame
	void Update () {
		// Pickup needs the player within 0.3 units; collected stops a second count before
		// destruction.
		distance=Vector3.Distance(player.transform.position,transform.position);
		if(distance<0.3f && !collected){
			collected=true;
			gm.GetComponent<GM>().sendGem();
			Destroy(gameObject);
		}
	}
}
