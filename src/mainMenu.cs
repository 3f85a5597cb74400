/*
 * Runs the main menu. Start resets the time scale, caches the AudioPlayer found by name and writes
 * default PlayerPrefs on first run. The public methods are button handlers that load the gamePlay
 * or credits scene, open external store or policy pages, or quit, most of them with a button
 * sound. Play also sets loadingB so that OnGUI draws a centered 150×150 wait box.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour {
	public static int guiDep=1;
	public GUIStyle pleaseWait;
	private bool loadingB;
	public GUISkin skin;
	AudioPlayer audioPlayer;
	// Use this for initialization
	void Start () {
		if(audioPlayer==null){
			audioPlayer=GameObject.Find("AudioPlayer").GetComponent<AudioPlayer>();
		}

		Time.timeScale=1;
		// When no "gems" key exists, this stores bike choice 1, zero coins and scores, and locks
		// bike2 and bike3.
		if(!PlayerPrefs.HasKey("gems")){
			PlayerPrefs.SetInt("playerNum",1); // one - basic
			PlayerPrefs.SetInt("coins",0);
			PlayerPrefs.SetInt("score",0);
			PlayerPrefs.SetInt("hScore",0);
			PlayerPrefs.SetString("bike2","lock");
			PlayerPrefs.SetString("bike3","lock");
		}
		print(Time.timeScale.ToString());
	}
	
	void Update () {
		// Escape plays the button sound and calls ShowInterstitial; it does not leave the menu.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			audioPlayer.playSound("button");
			NewAdmob.Admob.ShowInterstitial();
		}
	}
	public void Play(){
		loadingB=true;
		Application.LoadLevel("gamePlay");
		audioPlayer.playSound("button");
	}	
	public void MoreGames(){
		Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID&hl=en");
	}
	public void RateUs(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=APP_PACKAGE_ID");
	}
		
	public void PolicyLink(){
		Application.OpenURL("https://studio.example/privacy-policy/");
	}	
	public void Cradit(){
		Application.LoadLevel("credits");
		audioPlayer.playSound("button");
	}
	public void Exit(){
		audioPlayer.playSound("button");
		Application.Quit();
	}
	void OnGUI(){
		GUI.depth=0;
		float sw=Screen.width;
		float sh=Screen.height;
		if(loadingB){
		// Centered because it is offset by half its 150-pixel size on each axis.
		GUI.Box(new Rect(sw/2-75f,sh/2-75,150,150),"",pleaseWait);
		}
	}
}
