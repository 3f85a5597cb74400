/*
 * xUnit tests that drive the whole game through Program.run's typed commands and check what it
 * prints and where objects end up. The constructor calls Program.start for each test, which resets
 * the static engine state and loads the main menu, so every test begins on a fresh menu with empty
 * PlayerPrefs. play captures console output around a batch of commands; the other helpers build on
 * it, and moved measures a position before and after. Parallel runs are turned off because the
 * engine, input and prefs are all static and shared.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

// Each test starts the program as Main does, then types the example's commands.
public class GameTests {
	public GameTests(){
		Program.start();
	}

	/// <summary>
	/// Each call swaps in a fresh writer, so the returned text holds only what these lines printed.
	/// </summary>
	static string play(params string[] lines){
		StringWriter o=new StringWriter();
		Console.SetOut(o);
		foreach(string l in lines)Program.run(l);
		return o.ToString();
	}

	/// <summary>
	/// One frame is enough because Engine.frame performs a pending load at its end.
	/// </summary>
	static void load(string scene){
		Application.LoadLevel(scene);
		Engine.frame();
	}

	/// <summary>
	/// Starts a race from the menu and lets 3 seconds (90 frames) pass before the given lines; that
	/// output is included in the result.
	/// </summary>
	static string ride(params string[] lines)=>play("send mainMenu Play","wait 3")+play(lines);

	/// <summary>
	/// Expected strings joined by a newline check that two prints came one right after the other.
	/// </summary>
	static void has(string output,params string[] lines){
		foreach(string l in lines)Assert.Contains(l,output);
	}

	/// <summary>
	/// Searches Engine.all, so inactive objects are found too, and a destroyed object gives null
	/// because Destroy removes it from the list.
	/// </summary>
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
		// The up Escape on the menu is expected to show an interstitial and reload the menu;
		// sounds appear because audioLis was set to 1.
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

	[Fact]
	public void riderSelect(){
		// The last argument is the number of decimal places compared: next slides the holder 13
		// units left in a second, prev half as far back in half a second.
		Assert.Equal(-13,moved("Players","x","click next","wait 1"),2);
		Assert.Equal(6.5f,moved("Players","x","click prev","wait 0.5"),1);
		play("wait 0.5","click next","wait 1");
		has(play("click Race"),"scene gamePlay");
		Assert.Equal(2,PlayerPrefs.GetInt("playerNum"));
		load("mainMenu");
		has(play("click Race"),"scene gamePlay");
		Assert.Equal(1,PlayerPrefs.GetInt("playerNum"));
		load("mainMenu");
		has(play("up Escape"),"scene mainMenu");
	}

	[Fact]
	public void creditsScreen(){
		PlayerPrefs.SetInt("audioLis",1);
		has(play("send mainMenu Cradit","wait 0.1","show","click back"),"texture background\nbutton back","sound button\nscene mainMenu");
	}

	[Fact]
	public void oneAudioPlayer(){
		has(play("up Escape","up Escape","send mainMenu Cradit","click back","click Race"),"scene gamePlay");
		Assert.Single(Engine.all.FindAll(g=>g.name=="AudioPlayer"));
		load("mainMenu");
		Assert.DoesNotContain("sound",play("send mainMenu Play"));
	}

	[Fact]
	public void riderSkin(){
		play("wait 0.1");
		foreach(int n in new[]{2,0}){
			PlayerPrefs.SetInt("playerNum",n);
			load("gamePlay");
			play("wait 0.1");
			playerSwitcher s=find("player").GetComponent<playerSwitcher>();
			// playerNum 2 is expected to pick the textures with suffix 2 and playerNum 0 those
			// with suffix 1, for all three materials.
			string skin=n>0 ? "2" : "1";
			Assert.Equal("bike"+skin,s.bikeMaterial.mainTexture.name);
			Assert.Equal("body"+skin,s.bodyMaterial.mainTexture.name);
			Assert.Equal("helmet"+skin,s.helmatmat.mainTexture.name);
		}
	}

	[Fact]
	public void countdown(){
		has(play("send mainMenu Play","wait 0.3","show","wait 1","show","wait 1","show"),"text 1","text 2","text 3");
		Assert.Equal(0,at("player").z);
		has(play("wait 0.3","show"),"text GO!");
		has(play("wait 0.5","show"),"text \n");
		Assert.True(at("player").z>0);
	}

	[Fact]
	public void ridingOnDesktop(){
		PlayerPrefs.SetInt("audioLis",1);
		string o=ride();
		// At 30 frames a second, normal riding covers about 10 units a second and holding UpArrow
		// about 15.
		Assert.Equal(10,moved("player","z","wait 1"),1);
		Assert.False(find("rockets").activeSelf);
		speedo meter=find("SpeedoMeter").GetComponent<speedo>();
		o+=play("key UpArrow","wait 0.1");
		float slow=meter.speed;
		Assert.Equal(15,moved("player","z","wait 1"),1);
		Assert.True(find("rockets").activeSelf && meter.speed>slow);
		o+=play("up UpArrow","wait 0.1");
		float fast=meter.speed;
		Assert.Equal(10,moved("player","z","wait 1"),1);
		Assert.True(!find("rockets").activeSelf && meter.speed<fast);
		has(o,"sound normal","sound high\nsound normal");
		Assert.InRange(moved("player","x","axis 1","wait 1"),5,7);
		Assert.Equal(8,find("player").transform.eulerAngles.y,1);
		has(play("show"),"box Speed: "+Mathf.RoundToInt(meter.speed));
	}

	[Fact]
	public void ridingOnAndroid(){
		play("android");
		ride("touch 1","wait 0.1");
		Assert.Equal(15,moved("player","z","wait 1"),1);
		Assert.True(find("rockets").activeSelf);
		play("touch 0","wait 0.1");
		Assert.Equal(10,moved("player","z","wait 1"),1);
		Assert.False(find("rockets").activeSelf);
		Assert.InRange(moved("player","x","tilt 1","wait 1"),6.5f,8);
	}

	[Fact]
	public void coins(){
		has(ride("wait 3","show"),"Coins: 1");
		Assert.Null(find("coin"));
	}

	[Fact]
	public void traffic(){
		// GM.dead is set while the menu shows, and the car still advances 3 units a second there
		// and again once GM.Start has cleared it in the race.
		GM.dead=true;
		Assert.Equal(3,moved("car","z","wait 1"),1);
		ride();
		Assert.Equal(3,moved("car","z","wait 1"),1);
		has(play("hit car missile"),"sound blast");
		Assert.Null(find("car"));
		Assert.Null(find("missile"));
		play("wait 1.4");
		Assert.NotNull(find("blast(Clone)"));
		play("wait 0.2");
		Assert.Null(find("blast(Clone)"));
	}

	[Fact]
	public void crash(){
		PlayerPrefs.SetInt("audioLis",1);
		has(ride("hit player car","show"),"sound crash","box Speed: 0","button Revive","button Results");
		Assert.True(GM.dead);
		// timeScale 0.7 makes each frame advance Time.time by 0.7/30, so later waits count slowed
		// game time.
		Assert.Equal(0.7f,Time.timeScale);
		Assert.False(find("body").activeSelf);
		Assert.True(find("fireExp(Clone)").activeSelf);
		Assert.Equal(0,moved("car","z","wait 1"));
		// bodyIns(Clone) hitting the road is expected to turn off its gravity, and the rider stays
		// put while dead.
		Assert.Equal(0,moved("player","z","hit bodyIns(Clone) road","wait 1.6"));
		Assert.False(find("bodyIns(Clone)").GetComponent<Rigidbody>().useGravity);
		Assert.NotNull(find("fireExp(Clone)"));
		play("wait 0.3");
		Assert.Null(find("fireExp(Clone)"));
	}

	[Fact]
	public void revive(){
		ride("hit player car","click Revive","hit player car");
		Assert.False(GM.dead);
		Assert.True(find("body").activeSelf && find("shield").activeSelf);
		Assert.Null(find("bodyIns(Clone)"));
		// The shield is expected to still protect after 4 more seconds but be gone 0.3 seconds
		// later.
		play("wait 4","hit player car");
		Assert.False(GM.dead);
		play("wait 0.3","hit player car");
		Assert.True(GM.dead);
		Assert.False(find("shield").activeSelf);
	}

	[Fact]
	public void results(){
		PlayerPrefs.SetFloat("xp",100);
		string o=ride("wait 3","hit player car","click Results","wait 0.1","show");
		int score=PlayerPrefs.GetInt("score");
		Assert.InRange(score,30,40);
		Assert.Equal(1,PlayerPrefs.GetInt("gems"));
		Assert.Equal(score,PlayerPrefs.GetInt("hScore"));
		has(o,"scene gameOver\nad interstitial","box Coins: 1","box Score: "+score,"box High Score: "+score);
		Assert.Equal(1,Time.timeScale);
		// A lower score keeps the high score; experience of 100 or more is reset on replay.
		has(play("send gameOver PlayAgain","hit player car","click Results"),"scene gamePlay","scene gameOver");
		Assert.Equal(0,PlayerPrefs.GetFloat("xp"));
		Assert.Equal(0,PlayerPrefs.GetInt("score"));
		Assert.Equal(score,PlayerPrefs.GetInt("hScore"));
		has(play("send gameOver MainMenu"),"ad interstitial\nscene mainMenu");
	}

	[Fact]
	public void endlessRoad(){
		string a="enter player activeTrigger", d="enter player deActiveTrigger";
		play("send mainMenu Play",a,d);
		// Each step moves a level 361.875 units along z: level3 at 723.75 is two steps, and level1
		// at 1809.375 is five.
		Assert.Equal(361.875f,at("level2").z);
		Assert.True(find("level1").activeSelf && find("level2").activeSelf && find("snow").activeSelf);
		play(a,d);
		Assert.False(find("level2").activeSelf);
		Assert.Equal(723.75f,at("level3").z);
		play(a,d,"wait 3.9");
		Assert.False(find("snow").activeSelf || find("rain").activeSelf);
		play("wait 0.2");
		Assert.True(find("rain").activeSelf);
		play(a,d,a,d);
		Assert.Equal(1809.375f,at("level1").z);
		Assert.Equal(0,at("level0").z);
		Assert.True(find("level1").activeSelf);
		Assert.False(find("rain").activeSelf);
		Assert.Equal(4,find("player").GetComponent<levelGenerator>().snowDelay);
	}

	[Fact]
	public void pauseAndSound(){
		string o=ride("click Pause");
		// Without audioLis set the race starts muted, and while paused neither the rider nor the
		// car moves.
		Assert.Equal(0,moved("player","z","wait 1"));
		Assert.Equal(0,moved("car","z","wait 1"));
		has(play("show"),"button Resume");
		Assert.True(moved("player","z","click Resume","wait 0.5")>0);
		Assert.DoesNotContain("sound",o);
		has(play("click Sound on","wait 0.1"),"sound normal");
		Assert.Equal(1,PlayerPrefs.GetInt("audioLis"));
		Assert.DoesNotContain("sound",play("click Sound off","key UpArrow","wait 0.5"));
		Assert.Equal(0,PlayerPrefs.GetInt("audioLis"));
	}

	[Fact]
	public void scenery(){
		play("send mainMenu Play","wait 1");
		// The road's texture offset is expected to track Time.time times 0.5, to 4 places.
		Assert.Equal(Time.time*0.5f,find("road").GetComponent<Renderer>().material.mainTextureOffset.x,4);
		float wheel=find("wheel").transform.eulerAngles.x, coin=find("coin").transform.eulerAngles.y;
		play("wait 1");
		// Over 30 frames the wheel gains 300 degrees of x, 10 a frame, and the coin 2 radians of
		// yaw, about 114.6 degrees.
		Assert.Equal(wheel+300,find("wheel").transform.eulerAngles.x,2);
		Assert.Equal(coin+2*180/Math.PI,find("coin").transform.eulerAngles.y,1);
	}
}
