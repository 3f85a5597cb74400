/*
 * Shows the speed field, rounded, in a bottom-right box.
 */
using UnityEngine;

public class speedo : MonoBehaviour {
	public float speed;

	void OnGUI(){
		GUI.Box(new Rect(Screen.width-210,Screen.height-60,200,50),"Speed: "+Mathf.RoundToInt(speed));
	}
}
