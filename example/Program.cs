// The example plays the engine's part: it builds in code what each scene would hold (blank
// placeholder art and sound), loads level 0 and turns the typed commands of the README into
// input, one a line, until its input ends or the game quits.
using System;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Makes a blank asset that carries only a name; the stubs print that name when a clip plays or
	/// a texture is drawn, so "sound button" in the output comes from the names given here.
	/// </summary>
	static T art<T>(string name) where T : UnityEngine.Object, new()=>new T{name=name};
	static Texture[] three(string name)=>new Texture[]{art<Texture>(name+"0"),art<Texture>(name+"1"),art<Texture>(name+"2")};
	/// <summary>
	/// Places a new object on the z axis only, optionally inactive; inactive objects stay in
	/// Engine.all but GameObject.Find skips them.
	/// </summary>
	static GameObject at(string name,float z,bool active=true){
		GameObject g=new GameObject(name);
		g.transform.position=new Vector3(0,0,z);
		g.SetActive(active);
		return g;
	}
	static Traffic car(){
		GameObject g=at("car",60);
		g.tag="traffic";
		return g.AddComponent<Traffic>();
	}

	/// <summary>
	/// Registered as Engine.build in start and called by Engine.frame with the scene name after the
	/// objects not kept are destroyed; any name other than the first three builds the gameOver
	/// scene.
	/// </summary>
	public static void build(string scene){
		if(scene=="mainMenu"){
			GameObject a=new GameObject("AudioPlayer");
			a.AddComponent<AudioSource>();
			a.AddComponent<AudioPlayer>().clips=new AudioClip[]{art<AudioClip>("button")};
			a.AddComponent<MySingleton>();
			new GameObject("mainMenu").AddComponent<mainMenu>().pleaseWait=new GUIStyle{name="pleaseWait"};
			playerSelect s=new GameObject("playerSelect").AddComponent<playerSelect>();
			s.isButtons=true;
			s.prevStyle=new GUIStyle{name="prev"};
			s.nextStyle=new GUIStyle{name="next"};
			s.selectStyle=new GUIStyle{name="select"};
			new GameObject("Players");
			car();
		}else if(scene=="gamePlay"){
			new GameObject("A_Manager").AddComponent<GM>();
			GameObject g=new GameObject("player");
			g.AddComponent<AudioSource>();
			Player p=g.AddComponent<Player>();
			p.normalSpeed=art<AudioClip>("normal");
			p.highSpeed=art<AudioClip>("high");
			p.crash=art<AudioClip>("crash");
			p.rockets=new GameObject("rockets");
			p.shield=at("shield",0,false);
			p.body=new GameObject("body");
			p.bodyIns=new GameObject("bodyIns");
			p.bodyIns.AddComponent<body>();
			p.bodyIns.AddComponent<Rigidbody>();
			p.fireExp=at("fireExp",0,false);
			levelGenerator l=g.AddComponent<levelGenerator>();
			l.levels=new GameObject[6];
			// Six road segments, of which only level0 and level1 start active (i<2).
			for(int i=0;i<6;i++)l.levels[i]=at("level"+i,0,i<2);
			l.snow=at("snow",0,false);
			l.rain=at("rain",0,false);
			playerSwitcher w=g.AddComponent<playerSwitcher>();
			w.bodyMaterial=art<Material>("body");
			w.bikeMaterial=art<Material>("bike");
			w.helmatmat=art<Material>("helmet");
			w.bodyTextures=three("body");
			w.bikeTextures=three("bike");
			w.helmattext=three("helmet");
			new GameObject("SpeedoMeter").AddComponent<speedo>();
			GameObject c=new GameObject("countdown");
			c.AddComponent<oneTwoThree>().guiT=c.AddComponent<GUIText>();
			Traffic t=car();
			t.blastSound=art<AudioClip>("blast");
			t.blastEffect=new GameObject("blast");
			new GameObject("missile").tag="missile";
			GameObject coin=at("coin",30);
			coin.AddComponent<collectCoin>();
			coin.AddComponent<objectsRotation>().speed=2;
			GameObject road=new GameObject("road");
			road.AddComponent<offsetChanger>();
			road.AddComponent<Renderer>().material=art<Material>("road");
			new GameObject("wheel").AddComponent<rotatObject>().speedDirections=new Vector3(10,0,0);
			new GameObject("activeTrigger");
			new GameObject("deActiveTrigger");
		}else if(scene=="credits"){
			credits c=new GameObject("credits").AddComponent<credits>();
			c.background=art<Texture>("background");
			c.backButton=new GUIStyle{name="back"};
		}else{
			new GameObject("gameOver").AddComponent<gameOver>();
		}
	}

	/// <summary>
	/// reset comes first because it clears the static state a previous run or test left.
	/// LoadLevel(0) only records the scene; the frame after it destroys leftovers and calls build,
	/// so the menu's Start methods run in the next frame, not this one.
	/// </summary>
	public static void start(){
		Engine.reset();
		Engine.scenes=new string[]{"mainMenu","gamePlay","credits","gameOver"};
		Engine.build=build;
		Application.LoadLevel(0);
		Engine.frame();
	}

	/// <summary>
	/// Splits on single spaces, so a is the second word or empty. wait, key, axis, touch, tilt,
	/// android, show and where act without a frame; up, click, send, hit and enter end by running
	/// exactly one frame; any other word is ignored. wait runs seconds times 30 frames, rounded:
	/// wait 0.1 gives 3.
	/// </summary>
	public static void run(string line){
		string[] w=line.Split(' ');
		string a=w.Length>1 ? w[1] : "";
		switch(w[0]){
		case "wait":
			for(int i=Mathf.RoundToInt(float.Parse(a)*30);i>0;i--)Engine.frame();
			return;
		case "key":
			Input.held.Add(Enum.Parse<KeyCode>(a));
			return;
		case "axis":
			Input.axis=float.Parse(a);
			return;
		case "touch":
			Input.touchCount=int.Parse(a);
			return;
		case "tilt":
			Input.acceleration.x=float.Parse(a);
			return;
		case "android":
			Application.platform=RuntimePlatform.Android;
			return;
		case "show":
			Console.WriteLine("in "+Engine.scenes[Application.loadedLevel]);
			foreach(GameObject g in Engine.all){
				GUIText t=g.GetComponent<GUIText>();
				if(g.activeSelf && t)Console.WriteLine("text "+t.text);
			}
			foreach(string d in GUI.drawn)Console.WriteLine(d);
			return;
		case "where":
			GameObject o=Engine.all.Find(g=>g.name==a);
			Vector3 p=o.transform.position, e=o.transform.eulerAngles;
			Console.WriteLine($"{a} {p.x:F2} {p.y:F2} {p.z:F2} | {e.x:F2} {e.y:F2} {e.z:F2} | {(o.activeSelf ? "active" : "inactive")}");
			return;
		case "up":
			Input.held.Remove(Enum.Parse<KeyCode>(a));
			Input.up.Add(Enum.Parse<KeyCode>(a));
			break;
		case "click":
			// Takes everything after "click " so labels with spaces work, as in click Sound on;
			// the frame clears it after OnGUI, so it counts for one frame only.
			GUI.click=line.Substring(6);
			break;
		case "send":
			// The lookup is deferred into Engine.input, so it runs after the next frame's Start
			// calls and sees objects built by the previous load; w[2] is the message name.
			Engine.input=()=>GameObject.Find(a).SendMessage(w[2]);
			break;
		case "hit":
			Engine.input=()=>{
				GameObject x=GameObject.Find(a), y=GameObject.Find(w[2]);
				// Each side receives a Collision naming the other, the first-named object first.
				x.SendMessage("OnCollisionEnter",new Collision{gameObject=y});
				y.SendMessage("OnCollisionEnter",new Collision{gameObject=x});
			};
			break;
		case "enter":
			Engine.input=()=>GameObject.Find(a).SendMessage("OnTriggerEnter",new Collider{gameObject=GameObject.Find(w[2])});
			break;
		default:
			return;
		}
		Engine.frame();
	}

	/// <summary>
	/// Stops once Application.Quit has set Engine.quit or standard input ends.
	/// </summary>
	public static void Main(){
		start();
		string line;
		while(!Engine.quit && (line=Console.ReadLine())!=null)run(line);
	}
}
