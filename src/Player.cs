/*
 * Drives the player bike. While oneTwoThree.isGo is set and GM.dead and GM.pause are clear, Update
 * moves the bike forward along its local z at 10, or at 15 when boosting, and steers it from the
 * arrow keys or, on Android, from touches and the accelerometer. A hit on a "traffic"-tagged
 * object while unshielded hides the body, spawns a wreck copy and fire, slows time to 0.7 and
 * calls Accident on the GM component of A_Manager. playerSaved reverses the crash, and Update then
 * counts down the shield. The speedo value is eased separately and pushed to the SpeedoMeter on
 * each moving frame.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public AudioClip normalSpeed;
	public AudioClip highSpeed;
	public AudioClip crash;
	public GameObject rockets;
	private float speed=10.0f;
	/// <summary>
	/// Display value only: it is eased toward 100 while boosting and toward 15 otherwise, and
	/// zeroed on a crash. It never feeds movement.
	/// </summary>
	float speedo=20.0f; //use for Speed meter
	Vector3 myPos;
	Vector3 smoothSideMov;
	speedo speedoMeter;
	public GameObject bodyIns;
	public GameObject shield;
	GameObject bodyInsClone;
	public GameObject body;
	Vector3 rotForSave;
	bool shielded;
	float shieldTime;
	public GameObject fireExp;
	// Use this for initialization
	void Start () {
		myPos.z=speed;
		speedoMeter=GameObject.Find("SpeedoMeter").GetComponent<speedo>();
		// A missing "audioLis" key reads as 0, so audio starts muted unless the key was stored as
		// 1.
		if(PlayerPrefs.GetInt("audioLis")==1){
			audio.mute=false;
		}else{
			audio.mute=true;
			audio.Stop();
		}
	}
	
	/// <summary>
	/// Revive: clears dead and pause, restores the pre-crash heading and starts a three second
	/// shield via shielded and shieldTime.
	/// </summary>
	public void playerSaved(){
		speed=15;
		Destroy(bodyInsClone);
		body.SetActive(true);
		GM.dead=false;		
		GM.pause=false;
		transform.eulerAngles=rotForSave;
		audio.loop=true;
		shielded=true;
		shield.SetActive(true);
	}	
	// Update is called once per frame
	void Update () {
		if(shielded){
			// shieldTime starts at 0 and is reset only here, so each revive gets a little over
			// three seconds of shield.
			if(shieldTime>3){
				shieldTime=0;
				shielded=false;
				shield.SetActive(false);
			}else{
				shieldTime+=Time.deltaTime;
			}
		}
		if(!GM.dead && oneTwoThree.isGo && !GM.pause){
		myPos.z=speed;	
		speedoMeter.speed=speedo;
			if(Application.platform!=RuntimePlatform.Android){
				// Translate uses the previous frame's myPos.x, because the sideways value is set
				// after this call.
				transform.Translate(myPos*Time.deltaTime);
				if(Input.GetKey(KeyCode.UpArrow)){
					speed=15;	
					rockets.SetActive(true);
					audio.clip=highSpeed;
					if(!GM.mute && !audio.isPlaying)audio.Play();
					// With t = 0.3·deltaTime the value closes only a small part of the gap: at 60
					// fps, starting from 20, speedo becomes 20 + 80·0.005 = 20.4.
					speedo=Mathf.Lerp(speedo,100,0.3f*Time.deltaTime);
				}
				else{
					speed=10;	
					rockets.SetActive(false);
					audio.clip=normalSpeed;
					if(!GM.mute && !audio.isPlaying)audio.Play();
					speedo=Mathf.Lerp(speedo,15,2.0f*Time.deltaTime);
				}
				myPos.x=Input.GetAxis("Horizontal")*5;
				smoothSideMov.y=Mathf.LerpAngle(smoothSideMov.y,Input.GetAxis("Horizontal")*8,Time.deltaTime*speed);
				transform.eulerAngles=smoothSideMov;				
			}else{
				transform.Translate(myPos*Time.deltaTime);
				// Three or more touches match neither branch, so the previous speed, clip and
				// rockets state carry over.
				if(Input.touchCount==1 || Input.touchCount==2){
					speed=15;	
					rockets.SetActive(true);
					audio.clip=highSpeed;
					if(!GM.mute && !audio.isPlaying)audio.Play();
					speedo=Mathf.Lerp(speedo,100,0.3f*Time.deltaTime);
				}
				if(Input.touchCount==0){
					speed=10;	
					rockets.SetActive(false);
					audio.clip=normalSpeed;
					if(!GM.mute && !audio.isPlaying)audio.Play();
					speedo=Mathf.Lerp(speedo,15,2.0f*Time.deltaTime);
				}				
				float dirX=Input.acceleration.x;
				smoothSideMov.y-=Mathf.LerpAngle(smoothSideMov.y,-dirX*30,Time.deltaTime*4.4f);
				transform.eulerAngles=smoothSideMov;
				myPos.x=dirX*6.5f;
			}	
		} 
	}
	void OnCollisionEnter(Collision obj){
		if(obj.gameObject.CompareTag("traffic")){
			if(!shielded){
				// Stored so that playerSaved can put back the heading from before the crash.
				rotForSave=transform.eulerAngles;
				body.SetActive(false);
				// The wreck copy appears half a unit higher, with a random sideways offset of up
				// to ±0.5.
				bodyInsClone=Instantiate(bodyIns,new Vector3(transform.position.x+Random.Range(-0.5f,0.5f),transform.position.y+0.5f,transform.position.z),Quaternion.identity) as GameObject;
				GameObject fire=Instantiate(fireExp,transform.position,Quaternion.identity)as GameObject;
				fire.SetActive(true);
				Destroy(fire,2);
				if(!GM.mute){
					audio.clip=crash;
					audio.loop=false;
					if(!audio.isPlaying)audio.Play();
				}
				GameObject.Find("A_Manager").GetComponent<GM>().Accident();
				Time.timeScale=0.7f;
				speedo=0;
				speedoMeter.speed=speedo;
			}
		}
	}
}
