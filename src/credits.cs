/*
 * Draws a full-screen credits background with one back button that loads scene 0 and plays the
 * "button" sound.
 */
using UnityEngine;

public class credits : MonoBehaviour {
	public float x,y,w,h;
	public GUIStyle backButton;
	public Texture background;
	// Use this for initialization
	void Start () {
		
	}
	

	void OnGUI(){
		float sh=Screen.height;
		float sw=Screen.width;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),background);
		// The rect scales with the screen: at 1080 wide the button starts at x ≈ 252 and is ≈ 587
		// wide.
		if(GUI.Button(new Rect(sw/4.29f,sh/1.17f,sw/1.84f,sh/10.83f),"",backButton)){
			Application.LoadLevel(0);
			GameObject.Find("AudioPlayer").GetComponent<AudioPlayer>().playSound("button");
		}

	}
}
