/*
 * Toggles a global mute stored under the PlayerPrefs key ismute, where 1 means muted, and keeps
 * the sprite and AudioListener volume in step with it.
 */
using UnityEngine;

public class OnClick_Sound : MonoBehaviour {

    SpriteRenderer spriteRenderer;

    public Sprite sound;
    public Sprite mute;
  
	// Use this for initialization
	void Start () {
       
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

        // A missing key reads as 0, so a first launch starts unmuted.
        if (PlayerPrefs.GetInt("ismute") == 1)
        {
            spriteRenderer.sprite = mute;
            AudioListener.volume = 0;
        }
        else
        {
            spriteRenderer.sprite = sound;
            AudioListener.volume = 1;
        }
    }
	
	void OnMouseDown()
    {
        // Any stored value other than 0 counts as muted here and is flipped back to 0.
        if(PlayerPrefs.GetInt("ismute") == 0)
        {

            spriteRenderer.sprite = mute;
            PlayerPrefs.SetInt("ismute", 1);
            AudioListener.volume = 0;
        }
        else
        {
            spriteRenderer.sprite = sound;
            PlayerPrefs.SetInt("ismute", 0);
            AudioListener.volume = 1;
        }

      
    }
}
