using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

// Each test starts the program as Main does, then types the example's commands.
public class Jobs {
	public Jobs(){
		Program.start();
	}

	static string play(params string[] lines){
		StringWriter o=new StringWriter();
		Console.SetOut(o);
		foreach(string l in lines)Program.run(l);
		return o.ToString();
	}

	static void load(string scene){
		Application.LoadLevel(scene);
		Engine.frame();
	}

	static string ride(params string[] lines)=>play("send mainMenu Play","wait 3")+play(lines);

	static void has(string output,params string[] lines){
		foreach(string l in lines)Assert.Contains(l,output);
	}

	static GameObject find(string name)=>Engine.all.Find(g=>g.name==name);

	static Vector3 at(string name)=>find(name).transform.position;

	static float moved(string name,string axis,params string[] lines){
		Vector3 p=at(name);
		play(lines);
		return axis=="x" ? at(name).x-p.x : at(name).z-p.z;
	}

	[Fact]
	public void mainMenuButtons(){
		PlayerPrefs.SetInt("audioLis",1);
		has(play("up Escape","send mainMenu MoreGames","send mainMenu RateUs","send mainMenu PolicyLink","send mainMenu Exit"),
			"sound button\nad interstitial\nscene mainMenu","url https://play.google.com/store/apps/dev?id=DEVELOPER_ID&hl=en",
			"url https://play.google.com/store/apps/details?id=APP_PACKAGE_ID","url https://studio.example/privacy-policy/","sound button\nquit");
		Assert.Equal(1,PlayerPrefs.GetInt("playerNum"));
		Assert.Equal("lock",PlayerPrefs.GetString("bike3"));
		// Once gems exists, a later menu start leaves the stored values alone.
		PlayerPrefs.SetInt("gems",5);
		PlayerPrefs.SetInt("playerNum",2);
		has(play("send mainMenu Cradit","click back","send mainMenu Play","show"),
			"sound button\nscene credits","sound button\nscene mainMenu","sound button\nscene gamePlay","box pleaseWait");
		Assert.Equal(2,PlayerPrefs.GetInt("playerNum"));
	}
}
