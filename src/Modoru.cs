/*
 * A click destroys the whole hierarchy this sits in, resumes game time, restores volume unless
 * muted, and notifies System_IchijiTeishi.
 */
using UnityEngine;

public class Modoru : MonoBehaviour
{
    GameObject parent;
    GameObject Ichiji;


    // Use this for initialization
    void Start()
    {
        parent = transform.root.gameObject;

        Ichiji = GameObject.Find("System_IchijiTeishi");
    }

    void OnMouseDown()
    {
        Destroy(parent);
        Time.timeScale = 1;

        if(PlayerPrefs.GetInt("ismute") == 0)
        {
            AudioListener.volume = 1;
        }

        Ichiji.SendMessage("IsBool");
    }
}
