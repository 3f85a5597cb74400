/*
 * Keeps one MySingleton object alive across scene loads: the first one to wake is kept, and any
 * later copy destroys its own GameObject.
 */
using UnityEngine;

public class MySingleton : MonoBehaviour {

	private void Awake(){
		if (instance != null && instance != this) {
			Destroy (this.gameObject);
			return;
		} else {
			instance = this;
		}
		DontDestroyOnLoad (this.gameObject);
	}
	
	private static MySingleton instance = null;
	public static MySingleton Instance{
		get{
			return instance;
		}
	}
}
