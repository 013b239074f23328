// The start: does Unity's part for the scripts in src/ on the engine stand-in in stubs/. It builds the
// title and catch scenes, sends each job its click, contact or call, steps the frames and prints what happens.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Scenes;
using static UnityEngine.GameObject;

// Top-level statements run the title scene's jobs and then the catch scene's, printing each result
// with the number of its job in front. The Scenes helpers build objects by name and deliver clicks
// and contacts through SendMessage. Between calls, Host.Run steps the frames that let Start,
// Update, coroutines and timed Destroys act. Loading a scene drops every object not kept across
// loads, so the title is rebuilt after each fade.
BuildTitle();
// Lets each script's Start run once before anything is read.
Host.Run(0.1f);
// Pass 0 only reads the state Start set; passes 1 and 2 click, so the three lines show the start
// and two flips.
for (int click = 0; click < 3; click++) {
	if (click > 0) Click("SoundButton");
	Debug.Log("2 sprite " + Find("SoundButton").GetComponent<SpriteRenderer>().sprite.name + ", volume " + AudioListener.volume + ", ismute " + PlayerPrefs.GetInt("ismute"));
}
Click("AboutButton");
Debug.Log("3 about panel at " + Find("AboutPanel(Clone)").transform.position);
// Clicking the clone closes it, so the next line prints an empty list.
Click("AboutPanel(Clone)");
Debug.Log("5 left: " + Left("AboutPanel(Clone)"));
Click("EndButton");
Debug.Log("4 end list at " + Find("EndPanel(Clone)").transform.position + " on layer " + Find("EndPanel(Clone)").layer);
Click("RetryButton");
Host.Run(0.1f);
Debug.Log("7 scale " + Find("RetryButton").transform.localScale);
Fade("7", "RetryButton", "OnMouseUp");
// The fade loaded another scene and removed the title objects, so they are built again.
BuildTitle();
// Held before the fade, because once the scene changes Find no longer returns it, while this
// reference can still read the scale.
var omake = Find("OmakeButton");
Fade("6", "OmakeButton", "OnMouseDown");
Debug.Log("6 scale " + omake.transform.localScale);
BuildTitle();
Host.Run(0.1f);
Fade("1", "StartButton", "OnClick");

BuildCatch();
var pitcher = Find("Pitcher");
// The runs add up: at 1.5 s the pitcher is mid-walk, and at 3.1 s in all it has arrived.
foreach (var seconds in new[] { 1.5f, 1.6f }) {
	Host.Run(seconds);
	Debug.Log("9 pitcher at " + pitcher.transform.position + ", state " + pitcher.GetComponent<Animator>().state);
}
Time.timeScale = 0;
AudioListener.volume = 0;
Click("Modoru");
// Modoru sits under PauseMenu, and removing an object removes every object beneath it, so both
// names vanish together.
Debug.Log("8 left: " + Left("PauseMenu", "Modoru") + ", timeScale " + Time.timeScale + ", volume " + AudioListener.volume);
var ball = Find("Ball");
ball.GetComponent<BallShot>().IsShot(10, new Vector3(0, 0, 10));
Debug.Log("11 ball turned to " + ball.transform.eulerAngles + ", velocity " + ball.GetComponent<Rigidbody>().velocity);
NewBall("HenkaBall").GetComponent<BallCatch>().SetHenka(2);
Enter(Find("HenkaBall"), Find("Henka"));
Enter(NewBall("GloveBall"), Find("Glove"));
Enter(NewBall("OutBall"), Find("Out"));
Hit(NewBall("HitBall"), Find("HitArea"));
Debug.Log("12 scope under " + Find("Scope(Clone)").transform.parent.gameObject.name);
Hit(Find("CatchOku"), NewBall("OkuBall"));
Enter(Find("CatchOku"), NewBall("OkuTriggerBall"));
// The runs end 1.1, 2.1 and 3.1 s after the contacts, so the timed Destroys show up as names
// dropping out in turn.
foreach (var seconds in new[] { 1.1f, 1f, 1f }) {
	Host.Run(seconds);
	Debug.Log("12, 13 left " + seconds + " s later: " + Left("Ball", "GloveBall", "OutBall", "Scope(Clone)", "OkuBall", "OkuTriggerBall"));
}
// Motions that take no argument get null, which Call drops for methods without parameters; each
// gets 3.1 s to play out.
foreach (var (motion, value) in new (string, object)[] { ("WalkOut", null), ("AngerWait", null), ("Idle", 2), ("Throw", null), ("CatchWait", null), ("CatchMove", 1), ("CatchMove", 2), ("CatchMove", 3) }) {
	pitcher.SendMessage(motion, value);
	Host.Run(3.1f);
	Debug.Log("9 " + motion + " " + value + ": state " + pitcher.GetComponent<Animator>().state + ", at " + pitcher.transform.position);
}
foreach (var motion in typeof(CharaInout_Akari).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
	Find("Akari").SendMessage(motion.Name);
	Debug.Log("10 state " + Find("Akari").GetComponent<Animator>().state);
	Host.Run(2f);
}

// Samples fall before the scene load, just after it, and after the fade back in, with fadeAlpha
// shown to two places.
static void Fade(string job, string button, string message) {
	Click(button, message);
	foreach (var seconds in new[] { 0.9f, 0.2f, 1f }) {
		Host.Run(seconds);
		Debug.Log(job + ", " + seconds + " s later: scene " + SceneManager.GetActiveScene().name + ", fade " + FadeManager.Instance.fadeAlpha.ToString("F2"));
	}
}

static string Left(params string[] names) => string.Join(", ", names.Where(name => Find(name) != null));

// The scenes as Unity would build them from their scene files, the fields set as in the inspector.
public static class Scenes {
	/// <summary>
	/// Reuses an object of that name if one exists, so repeated calls stack components on it; the
	/// tag only applies when the object is new.
	/// </summary>
	public static T Add<T>(string name, string tag = "Untagged") where T : Component, new() => (Find(name) ?? new GameObject(name) { tag = tag }).AddComponent<T>();

	static AudioClip Clip(string name) => new AudioClip { name = name };

	public static void BuildTitle() {
		SceneManager.LoadScene("Title");
		// FadeManager keeps itself across loads, so one is added only when none exists yet.
		if (FadeManager.Instance == null) Add<FadeManager>("FadeManager");
		Add<AudioSource>("StartButton").clip = Clip("decide");
		Add<TitleController>("StartButton");
		Add<SpriteRenderer>("SoundButton");
		var sound = Add<OnClick_Sound>("SoundButton");
		sound.sound = new Sprite { name = "sound" };
		sound.mute = new Sprite { name = "mute" };
		Add<OnclickDestroy>("AboutPanel").transform.position = new Vector3(0, 0, -1);
		Add<AudioSource>("AboutButton").clip = Clip("open");
		Add<Onclick_about>("AboutButton").AboutPrefab = Find("AboutPanel");
		Add<OnclickDestroy>("EndPanel").transform.position = new Vector3(0, 1, -2);
		Find("EndPanel").layer = 5;
		Add<AudioSource>("EndButton").clip = Clip("open");
		Add<Onclick_Endlist>("EndButton").EndPrefab = Find("EndPanel");
		Add<AudioSource>("OmakeButton").clip = Clip("decide");
		Add<OnClick_omake>("OmakeButton");
		Add<OnClickRetry>("RetryButton").sceane = "akari";
	}

	public static void BuildCatch() {
		// These objects carry no scripts, so messages sent to them print the no-receiver line that
		// the tests count.
		foreach (var name in new[] { "StoryController", "HenkaController", "GloveShake", "System_IchijiTeishi", "Scope" }) new GameObject(name);
		foreach (var tag in new[] { "Glove", "Out", "Henka", "HitArea" }) Add<Collider>(tag, tag);
		var footstep = Clip("footstep");
		foreach (var chara in new[] { "Pitcher", "Akari" }) {
			Add<Animator>(chara);
			Add<AudioSource>(chara);
		}
		Find("Pitcher").transform.position = new Vector3(-5, -2.1f, -10);
		Add<CharaInout>("Pitcher").SE = new[] { footstep, Clip("damage") };
		Add<CharaInout_Akari>("Akari").SE = new[] { footstep, Clip("damage"), Clip("jyan") };
		Add<Rigidbody>("Ball", "Ball");
		Add<AudioSource>("Ball");
		Add<Collider>("Ball");
		Add<BallShot>("Ball").se = new[] { Clip("shot") };
		Add<BallCatch>("Ball").myClip = Clip("catch");
		Find("Ball").GetComponent<BallCatch>().Scope = Find("Scope");
		Add<CatchOku>("CatchOku").myClip = Clip("catch");
		Add<Modoru>("Modoru").transform.parent = new GameObject("PauseMenu").transform;
	}

	public static void Click(string name, string message = "OnMouseDown") => Find(name).SendMessage(message);

	public static GameObject NewBall(string name) {
		var ball = Object.Instantiate(Find("Ball"), new Vector3(0, 1, 5), Quaternion.identity);
		ball.name = name;
		return ball;
	}

	public static void Enter(GameObject target, GameObject other) => target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());

	public static void Hit(GameObject target, GameObject other) => target.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
}
