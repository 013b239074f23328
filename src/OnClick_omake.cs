/*
 * A click plays this object's AudioSource, starts a 0.08-second scale-up, and at once asks
 * FadeManager to load Story_Ykana.
 */
using UnityEngine;

public class OnClick_omake : MonoBehaviour {
    public AudioClip[] SE;

	void Update () {
    }

    void OnMouseDown()
    {
        GetComponent<AudioSource>().Play();
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.05f, "y", 1.05f, "time", 0.08f, "easetype", iTween.EaseType.linear));
        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Story_Ykana", 1.0f);
    }
}
