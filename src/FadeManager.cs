/*
 * Fades out over the given interval, loads the scene at full black, then fades back in. fadeAlpha
 * carries the level, and Start keeps the object across loads so the coroutine survives the load.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeManager : SingletonMonoBehaviour<FadeManager> {

	public float fadeAlpha;

	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	public void LoadLevel(string scene, float interval){
		StartCoroutine (TransScene (scene, interval));
	}

	//暗くしてからシーンを読み込み、明るく戻す
	IEnumerator TransScene(string scene, float interval){
		for (float time = 0; time < interval; time += Time.deltaTime) {
			fadeAlpha = time / interval;
			yield return null;
		}
		fadeAlpha = 1;
		SceneManager.LoadScene (scene);
		for (float time = interval; time > 0; time -= Time.deltaTime) {
			fadeAlpha = time / interval;
			yield return null;
		}
		fadeAlpha = 0;
	}
}
