using UnityEngine;
using UnityEngine.UI;

public class TitleController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        // The click sound starts before the level load is requested.
        GetComponent<AudioSource>().Play();
        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("akari", 1f);
    }
}
