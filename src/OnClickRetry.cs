/*
 * Pressing grows the object over 0.08 seconds; releasing passes sceane to FadeManager's LoadLevel.
 */
using UnityEngine;

public class OnClickRetry : MonoBehaviour {

    public string sceane;

    void OnMouseDown()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.05f, "y", 1.05f,"time", 0.08f, "easetype", iTween.EaseType.linear));
    }

    void OnMouseUp()
    {
          SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel(sceane, 1.0f);
    }
}
