/*
 * Skins the bike, body and helmet materials from the stored playerNum, used as an index into each
 * texture array. Zero or below, including an unset key, falls back to index 1.
 */
using UnityEngine;

public class playerSwitcher : MonoBehaviour {
	public Material bodyMaterial,bikeMaterial;
	public Material helmatmat;
	public Texture[] bodyTextures;
	public Texture[] bikeTextures;
	public Texture[] helmattext;
	// Use this for initialization
	void Start () {
		int playerNo=PlayerPrefs.GetInt("playerNum");
		if(playerNo>0){
			// Each array needs more than playerNo entries, for example three for playerNum 2.
			bikeMaterial.mainTexture=bikeTextures[playerNo];
			bodyMaterial.mainTexture=bodyTextures[playerNo];
			helmatmat.mainTexture=helmattext[playerNo];
		}else{
		bikeMaterial.mainTexture=bikeTextures[1];
		bodyMaterial.mainTexture=bodyTextures[1];
		helmatmat.mainTexture=helmattext[1];
		}
	}
}
