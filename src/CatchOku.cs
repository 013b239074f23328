/*
 * Handles objects tagged Ball hitting this object by sending State6 to StoryController and
 * destroying the ball. A collision also plays myClip and destroys at once, while a trigger waits
 * one second.
 */
using UnityEngine;

public class CatchOku : MonoBehaviour {
	public GameObject StoryObj;

    public AudioClip myClip;
    
    // Use this for initialization
    void Start () {
		// This lookup replaces any StoryObj assigned before Start.
		StoryObj = GameObject.Find ("StoryController");

    }
    
    // Update is called once per frame
    void Update () {
		
	}

	void OnCollisionEnter(Collision col) {
        if (col.gameObject.tag == "Ball")
        {
            AudioSource.PlayClipAtPoint(myClip, transform.position);
            StoryObj.SendMessage("State6");

            Destroy(col.gameObject);
        }
    }

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Ball"){
			StoryObj.SendMessage("State6");
			Destroy (other.gameObject,1f);
		}



	}

}
