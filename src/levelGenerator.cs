/*
 * Reuses road segments held in levels. Each "activeTrigger" passed moves the next segment 361.875
 * units further along z and activates it, cycling through indices 1 to Length-1. Each
 * "deActiveTrigger" after the first hides currentLevel, the segment placed before the newest one.
 * Update shows snow while segment 2 or 3 is active, and shows rain after a four-second delay while
 * segment 4 or 5 is active.
 */
using UnityEngine;

public class levelGenerator : MonoBehaviour {


	public GameObject snow;
	public GameObject rain;
	bool isRain;
	public bool isSnow;
	public float snowDelay=4f;
	public GameObject[] levels;
	public float distance;
	float zPosition;
	Vector3 nextPosition;
	int currentLevel;
	int nextLevel;
	bool deActiveTr;
	// Use this for initialization
	void Start () {
		deActiveTr=false;
		currentLevel=1;
		nextLevel=1;
		distance=361.875f; //total length of the level don't change it till unless you know what you want
	}
	
	// Update is called once per frame
	void Update () {
	    if(levels[2].activeSelf || levels[3].activeSelf){
			if(!isSnow){
			isSnow=true;
			snow.SetActive(true);
			}
		}else{
			if(isSnow){
		   isSnow=false;
		   snow.SetActive(false);
			}
		}
		if(levels[4].activeSelf || levels[5].activeSelf){
			if(!isRain){
			if(snowDelay<=0){
			isRain=true;
			rain.SetActive(true);
			}else{
			snowDelay-=Time.deltaTime;
			
			}
			}
		}else{
			if(isRain){
			isRain=false;
			rain.SetActive(false);
			// Re-arms the four-second wait for the next time segment 4 or 5 becomes active.
			snowDelay=4;
			}
		}		
	}
	
	void OnTriggerEnter(Collider obj){

		if(obj.gameObject.name=="activeTrigger"){
		// With six levels, nextLevel steps 2, 3, 4, 5 and then wraps to 1 with currentLevel 5.
		// Index 0 is never placed by this code.
		if(nextLevel<levels.Length-1){//don't change this
			nextLevel++;
			currentLevel=nextLevel-1;
		  	changeLevel(nextLevel);
		}else{ //don't change this
		   nextLevel=1;
		   currentLevel=levels.Length-1;
		   changeLevel(nextLevel);
		}
			}
		if(obj.gameObject.name=="deActiveTrigger"){
			// The first deActiveTrigger hit only arms this flag. Every later hit hides
			// currentLevel.
			if(deActiveTr){
		deActive(currentLevel);
			}else{
				deActiveTr=true;
			}
		}
			
	}
	
	void changeLevel(int num){


		// zPosition starts at 0, so the first placed segment sits at z 361.875, the next at
		// 723.75, and so on.
		zPosition+=distance;
		nextPosition=new Vector3(0,0,zPosition);
		levels[num].transform.position=nextPosition;
		levels[num].SetActive(true);
	
	}
	
	void deActive(int num){
		levels[num].SetActive(false);
		
		
	}
}
