/*
 * Spins the object every frame and, when IsShot is called, launches it toward a point at speed SP
 * and plays the first clip in se.
 */
using UnityEngine;

public class BallShot : MonoBehaviour {
    public AudioClip[] se;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(300*Time.deltaTime, 300*Time.deltaTime, 0);
    }

    public void IsShot(float SP, Vector3 POS)
    {
        Vector3 direction = POS - transform.position;
        // Normalizing makes the launch speed equal SP regardless of distance to POS.
        Vector3 direction_n = Vector3.Normalize(direction);

        GetComponent<Rigidbody>().velocity = direction_n * SP;

        GetComponent<AudioSource>().PlayOneShot(se[0]);
    }
}
