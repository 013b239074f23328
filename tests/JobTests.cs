/*
 * Each test builds a scene through Scenes, steps frames with Host.Run and checks positions, states
 * and the console log. The constructor clears Host and sends Console output to a fresh
 * StringWriter, so Count tallies sounds and no-receiver lines for that test alone. Parallel runs
 * are off because Host, Time, AudioListener, PlayerPrefs and Console are static.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Scenes;
using static UnityEngine.GameObject;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance per test, so this runs before each one.
	/// </summary>
	public JobTests() {
		Host.Reset();
		Console.SetOut(log);
	}

	/// <summary>
	/// Split yields one more piece than there are matches: two hits give three pieces, so 2.
	/// </summary>
	int Count(string text) => log.ToString().Split(text).Length - 1;

	/// <summary>
	/// The load comes between 0.9 and 1.1 s after the click, and by 2.1 s the fade has fully
	/// cleared.
	/// </summary>
	static void FadesInto(string scene) {
		Host.Run(0.9f);
		Assert.NotEqual(scene, SceneManager.GetActiveScene().name);
		Host.Run(0.2f);
		Assert.Equal(scene, SceneManager.GetActiveScene().name);
		Host.Run(1f);
		Assert.Equal(0, FadeManager.Instance.fadeAlpha);
	}

	[Fact]
	public void StartFadesIntoTheStory() {
		BuildTitle();
		Host.Run(0.1f);
		Click("StartButton", "OnClick");
		Assert.Equal(1, Count("StartButton plays decide"));
		FadesInto("akari");
	}

	[Theory, InlineData(0), InlineData(1)]
	public void SoundButtonShowsAndFlipsMute(int ismute) {
		PlayerPrefs.SetInt("ismute", ismute);
		BuildTitle();
		Host.Run(0.1f);
		var renderer = Find("SoundButton").GetComponent<SpriteRenderer>();
		Assert.Equal(ismute == 1 ? "mute" : "sound", renderer.sprite.name);
		Assert.Equal(1 - ismute, AudioListener.volume);
		Click("SoundButton");
		Assert.Equal(ismute == 1 ? "sound" : "mute", renderer.sprite.name);
		Assert.Equal(ismute, AudioListener.volume);
		Assert.Equal(1 - ismute, PlayerPrefs.GetInt("ismute"));
	}

	[Fact]
	public void PanelsOpenAtTheirPrefabsAndCloseOnClick() {
		BuildTitle();
		Click("AboutButton");
		Click("EndButton");
		Assert.Equal(2, Count("AboutButton plays open") + Count("EndButton plays open"));
		Assert.Equal(new Vector3(0, 0, -1), Find("AboutPanel(Clone)").transform.position);
		Assert.Equal(new Vector3(0, 1, -2), Find("EndPanel(Clone)").transform.position);
		// The clone ends on layer 0 though EndPanel, its prefab, is on layer 5.
		Assert.Equal(0, Find("EndPanel(Clone)").layer);
		Click("AboutPanel(Clone)");
		Assert.Null(Find("AboutPanel(Clone)"));
	}

	[Fact]
	public void BonusButtonGrowsAndFadesIntoTheBonusStory() {
		BuildTitle();
		Host.Run(0.1f);
		var button = Find("OmakeButton");
		Click("OmakeButton");
		Assert.Equal(1, Count("OmakeButton plays decide"));
		FadesInto("Story_Ykana");
		Assert.Equal(new Vector3(1.05f, 1.05f, 1), button.transform.localScale);
	}

	[Fact]
	public void RetryGrowsOnPressAndFadesOnRelease() {
		BuildTitle();
		Host.Run(0.1f);
		Click("RetryButton");
		Host.Run(0.1f);
		Assert.Equal(new Vector3(1.05f, 1.05f, 1), Find("RetryButton").transform.localScale);
		Click("RetryButton", "OnMouseUp");
		FadesInto(Find("RetryButton").GetComponent<OnClickRetry>().sceane);
	}

	[Theory, InlineData(0, 1), InlineData(1, 0)]
	public void ResumeRemovesThePauseMenuAndKeepsMute(int ismute, float volume) {
		PlayerPrefs.SetInt("ismute", ismute);
		BuildCatch();
		Host.Run(0.1f);
		Time.timeScale = 0;
		AudioListener.volume = 0;
		Click("Modoru");
		Assert.Null(Find("PauseMenu"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(volume, AudioListener.volume);
		Assert.Equal(1, Count("SendMessage IsBool has no receiver!"));
	}

	[Fact]
	public void PitcherWalksInAndOut() {
		BuildCatch();
		var pitcher = Find("Pitcher");
		// After 1.5 s the pitcher is mid-walk; at 3.1 s in all it rests at x 0.47, Idle, after
		// seven footsteps, and walking out adds seven more.
		Host.Run(1.5f);
		Assert.InRange(pitcher.transform.position.x, -2.5f, -2f);
		Host.Run(1.6f);
		Assert.Equal(0.47f, pitcher.transform.position.x);
		Assert.Equal("Idle", pitcher.GetComponent<Animator>().state);
		Assert.Equal(7, Count("Pitcher plays footstep"));
		pitcher.SendMessage("WalkOut");
		Host.Run(3.1f);
		Assert.Equal(new Vector3(11, -2.1f, -10), pitcher.transform.position);
		Assert.Equal(14, Count("Pitcher plays footstep"));
	}

	[Theory, InlineData(1, "catch1", 1, 0), InlineData(2, "miss", 1, 0), InlineData(3, "damage", 0, 1)]
	public void PitcherCatchMoves(int sentakushi, string state, int footsteps, int damage) {
		BuildCatch();
		Host.Run(3.1f);
		Find("Pitcher").SendMessage("CatchMove", sentakushi);
		Host.Run(1f);
		Assert.Equal(state, Find("Pitcher").GetComponent<Animator>().state);
		Assert.Equal(7 + footsteps, Count("Pitcher plays footstep"));
		Assert.Equal(damage, Count("Pitcher plays damage"));
	}

	[Fact]
	public void AkariMovesAndSounds() {
		BuildCatch();
		Host.Run(0.1f);
		var akari = Find("Akari");
		akari.SendMessage("sp1");
		Host.Run(1.2f);
		Assert.Equal(0, Count("Akari plays"));
		Host.Run(0.15f);
		akari.SendMessage("dd_umb");
		Assert.Equal(3, Count("Akari plays jyan") + Count("Akari plays footstep") + Count("Akari plays damage"));
		// Every public method the class declares must set the Animator state to its own name.
		foreach (var motion in typeof(CharaInout_Akari).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			akari.SendMessage(motion.Name);
			Assert.Equal(motion.Name, akari.GetComponent<Animator>().state);
		}
	}

	[Fact]
	public void BallSpinsAndShootsAtTheTarget() {
		BuildCatch();
		var ball = Find("Ball");
		Host.Run(0.5f);
		// 30 frames give 150 degrees about y, 5 a frame.
		Assert.Equal(150, ball.transform.eulerAngles.y, 2);
		// The target is 2 away yet the velocity is 10 long, so the direction is scaled to the
		// given speed.
		ball.GetComponent<BallShot>().IsShot(10, new Vector3(0, 0, 2));
		Assert.Equal(new Vector3(0, 0, 10), ball.GetComponent<Rigidbody>().velocity);
		Assert.Equal(1, Count("Ball plays shot"));
	}

	/// <summary>
	/// Receives the IsHenka message on HenkaController; Method also finds private methods.
	/// </summary>
	class HenkaReceiver : MonoBehaviour {
		public int henka;

		void IsHenka(int henkanum) => henka = henkanum;
	}

	[Fact]
	public void BallContacts() {
		BuildCatch();
		Host.Run(0.1f);
		var receiver = Find("HenkaController").AddComponent<HenkaReceiver>();
		NewBall("HenkaBall").GetComponent<BallCatch>().SetHenka(2);
		Enter(Find("HenkaBall"), Find("Henka"));
		Assert.Equal(2, receiver.henka);
		Enter(NewBall("GloveBall"), Find("Glove"));
		Assert.Null(Find("GloveBall"));
		// A Glove contact removes the ball at once and yields three lines between the catch sound
		// and the IsShake and State3 messages.
		Assert.Equal(3, Count("plays catch") + Count("IsShake has no") + Count("State3 has no"));
		Enter(NewBall("OutBall"), Find("Out"));
		Assert.Equal(1, Count("State4_1 has no"));
		Hit(NewBall("HitBall"), Find("HitArea"));
		Assert.Equal(new Vector3(0, 1, 5), Find("Scope(Clone)").transform.position);
		Assert.Same(receiver.transform, Find("Scope(Clone)").transform.parent);
		// The Scope clone goes within 2.1 s, the Out ball after 3.1 s and the Henka ball by 5.1 s.
		Host.Run(2.1f);
		Assert.Null(Find("Scope(Clone)"));
		Assert.NotNull(Find("OutBall"));
		Host.Run(1f);
		Assert.Null(Find("OutBall"));
		Host.Run(2f);
		Assert.Null(Find("HenkaBall"));
	}

	[Fact]
	public void ObjectNotTaggedBallIgnoresTriggers() {
		BuildCatch();
		Host.Run(0.1f);
		var other = NewBall("Other");
		other.tag = "Untagged";
		foreach (var tag in new[] { "Henka", "Glove", "Out" }) Enter(other, Find(tag));
		Host.Run(3.1f);
		Assert.NotNull(Find("Other"));
		Assert.Equal(0, Count("SendMessage") + Count("plays catch"));
	}

	[Fact]
	public void BackCatcherTakesTheBall() {
		BuildCatch();
		Host.Run(0.1f);
		// A collision takes the ball at once with a catch sound; a trigger contact removes it
		// between 0.9 and 1.1 s later.
		Hit(Find("CatchOku"), NewBall("HitBall"));
		Assert.Null(Find("HitBall"));
		Assert.Equal(1, Count("plays catch"));
		Enter(Find("CatchOku"), NewBall("EnterBall"));
		Assert.Equal(2, Count("State6 has no"));
		Host.Run(0.9f);
		Assert.NotNull(Find("EnterBall"));
		Host.Run(0.2f);
		Assert.Null(Find("EnterBall"));
	}
}
