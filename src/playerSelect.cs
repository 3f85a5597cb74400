/*
 * Runs the bike selection screen. The optional arrow buttons slide the Players object between two
 * x positions with iTween and track the choice in current. Race stores that choice as playerNum
 * and loads gamePlay. Escape returns to scene 0.
 */
using UnityEngine;

public class playerSelect : MonoBehaviour {
	float pos1;
	float pos2=-13;
	float pos3=-26;
	int current=1;
		
	GameObject players;
	string player1,player2;
	Vector3 playersPos;
	public float x,y,w,h;
	AudioPlayer sound;
	public bool isButtons;
	string heading=string.Empty;
	public GUIStyle selectStyle;
	public GUIStyle prevStyle;
	public GUIStyle nextStyle;

	// Use this for initialization
	void Start () {
		current=1;
		players=GameObject.Find("Players");
		// Without an AudioPlayer in the scene, sound stays null and Race plays no click.
		if(GameObject.Find("AudioPlayer")!=null){
		sound=GameObject.Find("AudioPlayer").GetComponent<AudioPlayer>();
		}
	}
	// Update is called once per frame
	void Update () {
	}
	void OnGUI(){
		float sw=Screen.width;
		float sh=Screen.height;
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel(0);
		}
		if(isButtons){
		
		if(GUI.Button(new Rect(10,Screen.height/2-35,100,70),string.Empty,prevStyle)){
			movePlayer(current,true);
		}
		if(GUI.Button(new Rect(Screen.width-110,Screen.height/2-35,100,70),"",nextStyle)){
			movePlayer(current,false);
		   }
		}
		if(GUI.Button(new Rect(Screen.width/2-100,Screen.height-100,200,50),"Race",selectStyle)){
			// Only the values 1 and 2 are written, and playerSwitcher uses them as texture
			// indices.
			if(current==1){
		     PlayerPrefs.SetInt("playerNum",1);
			}else if(current==2){
			 PlayerPrefs.SetInt("playerNum",2);
			}
		  Application.LoadLevel("gamePlay");
		if(sound){
		sound.playSound("button");
		}
		}
	}
	
	/// <summary>
	/// Each call flips current between 1 and 2 and moves Players to x 0 or x -13 over one second,
	/// keeping y and z.
	/// </summary>
	void movePlayer(int cr, bool pre){
		if(cr==1){
		current=2;
		playersPos=players.transform.position;
		playersPos.x=pos2;
		iTween.MoveTo(players,playersPos,1);
		}else if(cr==2){
		current=1;	
		playersPos=players.transform.position;
		playersPos.x=pos1;
		iTween.MoveTo(players,playersPos,1);
		}
	}
}
