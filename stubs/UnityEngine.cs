// Stand-in for the Unity 4 engine, not the engine itself: only the members that the scripts,
// the example and the tests call, with no physics, rendering or real sound. Engine is its host
// side: the frame loop, level loads through a registered scene builder, and a reset for tests.
// What would be heard or shown elsewhere is printed: sounds, URLs, quitting and print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		static bool live(Object o)=>!ReferenceEquals(o,null) && !(o is Component c ? c.gameObject.destroyed : o.destroyed);
		public static implicit operator bool(Object o)=>live(o);
		public static bool operator ==(Object a,Object b)=>ReferenceEquals(a,b) || !live(a) && !live(b);
		public static bool operator !=(Object a,Object b)=>!(a==b);
		public static void print(object m){ Console.WriteLine(m); }
		public static void DontDestroyOnLoad(Object o){ ((GameObject)o).keep=true; }
		/// <summary>
		/// Only a GameObject is destroyed, and at once: it leaves Engine.all immediately, whereas
		/// Unity also destroys components and waits until the end of the frame.
		/// </summary>
		public static void Destroy(Object o){
			if(o is GameObject g){ g.destroyed=true; Engine.all.Remove(g); }
		}
		public static void Destroy(Object o,float t){ Engine.doomed.Add((o,Time.time+t)); }
		/// <summary>
		/// The rotation argument is ignored and only the object's own components are copied,
		/// whereas Unity applies the rotation and clones children too.
		/// </summary>
		public static Object Instantiate(Object o,Vector3 p,Quaternion q){
			GameObject g=(GameObject)o, k=new GameObject(g.name+"(Clone)");
			k.tag=g.tag;
			k.active=g.active;
			k.transform.position=p;
			foreach(Component c in g.comps){
				Component n=(Component)c.MemberwiseClone();
				n.gameObject=k;
				n.started=false;
				k.comps.Add(n);
				call(n,"Awake",null);
			}
			return k;
		}
		internal static MethodInfo method(Component c,string m)=>c.GetType().GetMethod(m,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
		internal static void call(Component c,string m,object a){
			method(c,m)?.Invoke(c,a==null ? null : new[]{a});
		}
	}

	public class GameObject : Object {
		internal List<Component> comps=new List<Component>();
		internal bool active=true, keep;
		public string tag="Untagged";
		public Transform transform=new Transform();
		public GameObject(string n){ name=n; Engine.all.Add(this); }
		public bool activeSelf=>active;
		public void SetActive(bool a){ active=a; }
		public bool CompareTag(string t)=>tag==t;
		public T AddComponent<T>() where T : Component, new(){
			T c=new T{gameObject=this};
			comps.Add(c);
			// Awake runs here even on an inactive object; Unity runs it only once the object is
			// active.
			call(c,"Awake",null);
			return c;
		}
		public T GetComponent<T>() where T : Component=>(T)GetComponent(typeof(T));
		public Component GetComponent(Type t)=>comps.Find(t.IsInstanceOfType);
		/// <summary>
		/// A message no component answers is silently dropped, while Unity's default logs an error
		/// for it.
		/// </summary>
		public void SendMessage(string m,object a=null){
			foreach(Component c in comps.ToArray())call(c,m,a);
		}
		public static GameObject Find(string n)=>Engine.all.Find(g=>g.active && g.name==n);
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;
		public Transform transform=>gameObject.transform;
		public AudioSource audio=>gameObject.GetComponent<AudioSource>();
		public Rigidbody rigidbody=>gameObject.GetComponent<Rigidbody>();
		public Renderer renderer=>gameObject.GetComponent<Renderer>();
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(string m){
			Engine.Routine r=new Engine.Routine{b=this, e=(IEnumerator)method(this,m).Invoke(this,null)};
			Engine.routines.Add(r);
			Engine.step(r);
		}
	}

	public class WaitForSeconds {
		internal float s;
		public WaitForSeconds(float s){ this.s=s; }
	}

	public class Transform {
		public Vector3 position, eulerAngles;
		// Local space turns only by eulerAngles.y, the one angle the scripts steer by.
		public void Translate(Vector3 v){
			double a=eulerAngles.y*Math.PI/180;
			float s=(float)Math.Sin(a), c=(float)Math.Cos(a);
			position+=new Vector3(v.x*c+v.z*s,v.y,v.z*c-v.x*s);
		}
		public void Rotate(Vector3 e){ eulerAngles+=e; }
		public void RotateAround(Vector3 axis,float radians){ eulerAngles+=axis*(radians*180/(float)Math.PI); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x,float y){ this.x=x; this.y=y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x,float y,float z){ this.x=x; this.y=y; this.z=z; }
		public static Vector3 up=>new Vector3(0,1,0);
		public static Vector3 operator +(Vector3 a,Vector3 b)=>new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);
		public static Vector3 operator *(Vector3 a,float f)=>new Vector3(a.x*f,a.y*f,a.z*f);
		public static float Distance(Vector3 a,Vector3 b)=>(float)Math.Sqrt((a.x-b.x)*(a.x-b.x)+(a.y-b.y)*(a.y-b.y)+(a.z-b.z)*(a.z-b.z));
	}

	public struct Quaternion {
		/// <summary>
		/// Left as all zeros, whereas Unity's identity is (0,0,0,1).
		/// </summary>
		public static Quaternion identity;
	}

	public struct Rect {
		/// <summary>
		/// The arguments are discarded, so every Rect is empty, unlike Unity's, which keeps
		/// position and size.
		/// </summary>
		public Rect(float x,float y,float w,float h){}
	}

	public static class Mathf {
		public static float Lerp(float a,float b,float t)=>a+(b-a)*Math.Clamp(t,0,1);
		public static float LerpAngle(float a,float b,float t){
			float d=((b-a)%360+360)%360;
			return Lerp(a,a+(d>180 ? d-360 : d),t);
		}
		public static int RoundToInt(float f)=>(int)Math.Round(f);
	}

	public static class Time {
		public static float deltaTime, time, timeScale=1;
	}

	public enum KeyCode { UpArrow, Escape }

	public static class Input {
		public static HashSet<KeyCode> held=new HashSet<KeyCode>(), up=new HashSet<KeyCode>();
		public static float axis;
		public static int touchCount;
		public static Vector3 acceleration;
		public static bool GetKey(KeyCode k)=>held.Contains(k);
		public static bool GetKeyUp(KeyCode k)=>up.Contains(k);
		/// <summary>
		/// The axis name is ignored: every axis reads the one value, unlike Unity's per-axis input.
		/// </summary>
		public static float GetAxis(string n)=>axis;
	}

	public enum RuntimePlatform { WindowsPlayer, Android }

	public static class Application {
		public static RuntimePlatform platform;
		public static int loadedLevel;
		internal static string next;
		public static void LoadLevel(int i){ next=Engine.scenes[i]; }
		public static void LoadLevel(string n){ next=n; }
		public static void OpenURL(string u){ Console.WriteLine("url "+u); }
		public static void Quit(){
			Console.WriteLine("quit");
			Engine.quit=true;
		}
	}

	public static class PlayerPrefs {
		internal static Dictionary<string,object> d=new Dictionary<string,object>();
		public static bool HasKey(string k)=>d.ContainsKey(k);
		public static int GetInt(string k)=>d.TryGetValue(k,out object v) ? (int)v : 0;
		public static float GetFloat(string k)=>d.TryGetValue(k,out object v) ? (float)v : 0;
		public static string GetString(string k)=>d.TryGetValue(k,out object v) ? (string)v : "";
		public static void SetInt(string k,int v){ d[k]=v; }
		public static void SetFloat(string k,float v){ d[k]=v; }
		public static void SetString(string k,string v){ d[k]=v; }
	}

	public static class Random {
		static System.Random r=new System.Random();
		public static float Range(float a,float b)=>a+(float)r.NextDouble()*(b-a);
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 600, where Unity reports the real window size.
		/// </summary>
		public static int width=800, height=600;
	}

	// Keeps what it drew in the last frame as lines; a Button is true when it is the pending click.
	public static class GUI {
		public static int depth;
		public static string click;
		public static List<string> drawn=new List<string>();
		static bool draw(string k,string t,GUIStyle s){
			if(t=="" && s!=null)t=s.name;
			drawn.Add(k+" "+t);
			return k=="button" && t==click;
		}
		public static void Box(Rect r,string t,GUIStyle s=null){ draw("box",t,s); }
		public static bool Button(Rect r,string t,GUIStyle s=null)=>draw("button",t,s);
		public static void DrawTexture(Rect r,Texture t){ drawn.Add("texture "+t.name); }
	}

	public class GUIStyle { public string name; }
	public class GUISkin {}
	public class GUIText : Component { public string text; }
	public class Texture : Object {}
	public class AudioClip : Object {}
	public class Material : Object {
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}
	public class Renderer : Component { public Material material; }
	public class Rigidbody : Component { public bool useGravity=true; }
	public class Collider : Component {}
	public class Collision { public GameObject gameObject; }

	// A clip "plays" by printing its name, unless muted; setting another clip stops what plays.
	public class AudioSource : Component {
		AudioClip c;
		public bool mute, loop, isPlaying;
		public AudioClip clip {
			get=>c;
			set{
				if((object)value!=c)isPlaying=false;
				c=value;
			}
		}
		public void Play(){
			isPlaying=true;
			if(!mute)Console.WriteLine("sound "+c.name);
		}
		public void Stop(){ isPlaying=false; }
		public static void PlayClipAtPoint(AudioClip a,Vector3 p){ Console.WriteLine("sound "+a.name); }
	}

	// The host: one frame of the engine's loop at 30 frames a second, level loads, a reset.
	// input is what the host does in the frame after Start, as a button or a collision would.
	public static class Engine {
		public class Routine { public MonoBehaviour b; public IEnumerator e; public float due; }
		public static string[] scenes;
		public static Action<string> build;
		public static bool quit;
		public static Action input;
		public static List<GameObject> all=new List<GameObject>();
		internal static List<(Object,float)> doomed=new List<(Object,float)>();
		internal static List<Routine> routines=new List<Routine>();
		internal static void step(Routine r){
			if(r.e.MoveNext())r.due=Time.time+((r.e.Current as WaitForSeconds)?.s ?? 0);
			else routines.Remove(r);
		}
		static void each(string m){
			foreach(GameObject g in all.ToArray())
				foreach(Component c in g.comps.ToArray())
					if(g.active && !g.destroyed && c.started==(m!="Start")){
						c.started=true;
						Object.call(c,m,null);
					}
		}
		public static void frame(){
			Time.deltaTime=Time.timeScale/30;
			Time.time+=Time.deltaTime;
			each("Start");
			Action i=input;
			input=null;
			i?.Invoke();
			each("Update");
			foreach(Routine r in routines.ToArray())
				if(r.b && r.b.gameObject.active && Time.time>=r.due)step(r);
			each("LateUpdate");
			GUI.drawn.Clear();
			each("OnGUI");
			GUI.click=null;
			Input.up.Clear();
			foreach((Object,float) d in doomed.ToArray())
				if(Time.time>=d.Item2){
					Object.Destroy(d.Item1);
					doomed.Remove(d);
				}
			if(Application.next!=null){
				string n=Application.next;
				Application.next=null;
				foreach(GameObject g in all.ToArray())
					if(!g.keep)Object.Destroy(g);
				Application.loadedLevel=Array.IndexOf(scenes,n);
				Console.WriteLine("scene "+n);
				build(n);
			}
		}
		public static void reset(){
			foreach(GameObject g in all.ToArray())Object.Destroy(g);
			doomed.Clear();
			routines.Clear();
			PlayerPrefs.d.Clear();
			Input.held.Clear();
			Input.axis=0;
			Input.touchCount=0;
			Input.acceleration=new Vector3();
			Application.platform=RuntimePlatform.WindowsPlayer;
			Time.time=0;
			Time.timeScale=1;
			quit=false;
		}
	}
}
