/*
 * Shows a 1-2-3 countdown and then "GO!", and sets the static isGo that Player waits on before
 * moving.
 */
using UnityEngine;
using System.Collections;

public class oneTwoThree : MonoBehaviour {
	public static bool isGo=false;
	public GUIText guiT;
	public int time=0;
	float count=1;
	// Use this for initialization
	void Start () {
		isGo=false;
		guiT.text="1";
	}
	
	// Update is called once per frame
	void Update () {
		if(!isGo){
			count+=Time.deltaTime;
			time=Mathf.RoundToInt(count);
			guiT.text=time.ToString();
			// RoundToInt passes 3 once count reaches about 3.5, roughly 2.5 seconds after Start.
			// The text clears half a second later.
			if(time>3){
				guiT.text="GO!";
				StartCoroutine("dis");
				isGo=true;
			}
		}
	
	}
	IEnumerator dis () {
		yield return new WaitForSeconds(.5f);
		guiT.text=string.Empty;
	}
}
