/*
 * Shows the game-over screen. Start reads the stored score, high score, gems and xp and calls
 * ShowInterstitial. OnGUI draws three centered boxes, 200 wide, for coins, score and high score.
 * MainMenu and PlayAgain are the exit handlers.
 */
using UnityEngine;

public class gameOver : MonoBehaviour {

	int gems, score, hScore;
	float xp;
	int level;
	int currentLevel;
	float gotXP;
	float sw,sh;
	public GUIStyle coinsScore;
	public GUIStyle xpStyle;
	public GUIStyle levelStyle;
	// Use this for initialization
	void Start () {
		score=PlayerPrefs.GetInt("score");
		hScore=PlayerPrefs.GetInt("hScore");
		gems=PlayerPrefs.GetInt("gems");
		xp=PlayerPrefs.GetFloat("xp");
		sw=Screen.width;
		sh=Screen.height;
		NewAdmob.Admob.ShowInterstitial();
		
	}
	public void MainMenu(){
		Application.LoadLevel(0);
		NewAdmob.Admob.ShowInterstitial();
	}
	public void PlayAgain(){
		Application.LoadLevel("gamePlay");
		// xp is read once in Start. Reaching 100 zeroes the stored value before the next run.
		if(xp>=100){
		PlayerPrefs.SetFloat("xp",0);
		}
	}
	void OnGUI(){
		
		// Restores normal time on every GUI pass, undoing the 0.7 slow-down that Player sets on a
		// crash.
		Time.timeScale=1;
		GUI.Box(new Rect(Screen.width/2-100,90,200,50),"Coins: "+gems, coinsScore);
		GUI.Box(new Rect(Screen.width/2-100,130,200,50),"Score: "+score,coinsScore);
		GUI.Box(new Rect(Screen.width/2-100,170,200,50),"High Score: "+hScore,coinsScore);
		
	}
}
