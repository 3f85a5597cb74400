using UnityEngine;

public class GM : MonoBehaviour {
	public static bool dead, pause, mute;
	int score, gems;
	GameObject player;
	// Use this for initialization
	void Start () {
		dead=false;
		pause=false;
		mute=PlayerPrefs.GetInt("audioLis")!=1;
		player=GameObject.Find("player");
	}
	
	// Update is called once per frame
	void Update () {
		// The score is the whole units ridden along z; the rider stands still while dead.
		score=(int)player.transform.position.z;
	}
	public void sendGem(){
		gems++;
	}
	public void Accident(){
		dead=true;
	}
	void OnGUI(){
		GUI.Box(new Rect(10,10,200,30),"Score: "+score+"  Coins: "+gems);
		if(GUI.Button(new Rect(Screen.width-110,10,100,40),pause?"Resume":"Pause")){
			pause=!pause;
		}
		if(GUI.Button(new Rect(Screen.width-110,60,100,40),mute?"Sound on":"Sound off")){
			mute=!mute;
			PlayerPrefs.SetInt("audioLis",mute?0:1);
			player.GetComponent<AudioSource>().mute=mute;
		}
		if(dead){
			if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-60,200,50),"Revive")){
				player.GetComponent<Player>().playerSaved();
			}
			if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2,200,50),"Results")){
				PlayerPrefs.SetInt("score",score);
				PlayerPrefs.SetInt("gems",gems);
				if(score>PlayerPrefs.GetInt("hScore")){
					PlayerPrefs.SetInt("hScore",score);
				}
				Application.LoadLevel("gameOver");
			}
		}
	}
}
