/*
 * Drives a character's Animator and footstep sounds. Start walks the object to x 0.47 over 3
 * seconds with iTween and plays footsteps. The public methods switch animation states and start
 * Ashioto, which plays SE[0] a given number of times, spaced by kankaku seconds. Only Start,
 * WalkOut and Throw set kankaku, so other methods reuse the last interval.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharaInout : MonoBehaviour {

	Animator animator;

	public AudioClip[] SE;
	float kankaku;

	void Start () {
		animator=GetComponent<Animator> ();
		iTween.MoveTo (this.gameObject, iTween.Hash ("x", 0.47f, "time", 3f, "easetype", iTween.EaseType.linear));
		animator.CrossFade ("Idle", 6f);
		kankaku=0.5f;
		StartCoroutine ("Ashioto",7);

	}
	public void WalkOut(){
		animator.CrossFade ("WalkOut", 0f);
		// Snaps back to the walk-in end point before walking out to x 11.
		transform.position = new Vector3 (0.47f, -2.1f, -10);//一度整える
		iTween.MoveTo (this.gameObject, iTween.Hash ("x",11, "time", 3f, "easetype", iTween.EaseType.linear));
		kankaku=0.5f;//足音
		StartCoroutine ("Ashioto",7);
	}
	public void AngerWait(){
		animator.CrossFade ("AngerIdle", 0f);
		StartCoroutine ("Ashioto",1);
	}
	public void Idle(int kaisuu){
		animator.CrossFade ("Idle", 0f);
		StartCoroutine ("Ashioto",kaisuu);
	}
	public void Throw(){
		animator.CrossFade ("throw", 1f);
		kankaku=1.0f; 
		StartCoroutine ("Ashioto",3);
	}
	public void CatchWait(){
		animator.CrossFade ("catch_wait", 0f);
		StartCoroutine ("Ashioto",1);
	}
	public void CatchMove(int sentakushi){//ゲーム側から呼び出し
		switch (sentakushi) {
		case 1://成功
			animator.Play ("catch1");
			StartCoroutine ("Ashioto",1);
			break;
		case 2://ミス
			animator.Play ("miss");
			StartCoroutine ("Ashioto",1);
			break;
		case 3://ダメージ
			animator.Play ("damage");
			// The damage branch plays SE[1] once and no footsteps, so SE needs at least two clips.
			GetComponent<AudioSource> ().PlayOneShot (SE [1]);
			break;
		}
	}

	/// <summary>
	/// With 7 steps and kankaku 0.5, the first sound plays at once and the seventh about 3 seconds
	/// later. A count of 0 or less plays nothing. A new call does not stop one already running, so
	/// their sounds can overlap.
	/// </summary>
	IEnumerator Ashioto(int kaisuu){
		int count = 0;
		while (count < kaisuu) {
			GetComponent<AudioSource> ().PlayOneShot (SE [0]);
			count ++;
			yield return new WaitForSeconds (kankaku);
		}
	}
}
