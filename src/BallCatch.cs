/*
 * A ball that finds the StoryController, GloveShake and HenkaController objects by name on Start
 * and removes itself after five seconds unless something removes it sooner. Touching a tagged
 * trigger sends a message to one of those controllers, while a collision with "HitArea" spawns a
 * short-lived Scope effect at the ball's position.
 */
using UnityEngine;

public class BallCatch : MonoBehaviour{

	public AudioClip myClip;
	TrailRenderer trailRenderer;
	public GameObject Scope;
	public GameObject StoryObj;
	GameObject shakeobj;
	GameObject Henkaobj;
	int henkanum;

	/// <summary>
	/// Until this is called, henkanum is 0, and that 0 is what a "Henka" trigger forwards.
	/// </summary>
	public void SetHenka(int h){
		henkanum=h;
	}

	void Start () {
		StoryObj=GameObject.Find ("StoryController");
		shakeobj=GameObject.Find ("GloveShake");
		Henkaobj=GameObject.Find ("HenkaController");
		Destroy(gameObject,5);
	}

	//金属バットにボールが当たったら
	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag=="HitArea"){
			ScopeEffect (transform.position);
			Debug.Log("ball.transform.position"+transform.position);
		}
	}

		void OnTriggerEnter(Collider other)
		{
		// Each trigger branch acts only while this object is itself tagged "Ball".
		if (other.gameObject.tag=="Henka" && gameObject.tag=="Ball") {
			Henkaobj.SendMessage ("IsHenka",henkanum);
		}

		//グローブに当たったら
		if(other.gameObject.tag=="Glove" &&gameObject.tag=="Ball"){
			AudioSource.PlayClipAtPoint(myClip, transform.position);
			shakeobj.SendMessage ("IsShake");
			Destroy (gameObject);
			// Destroy takes effect at the end of the frame, so this message is still sent.
			StoryObj.SendMessage ("State3");
		}
		//もし落ちたら
		if(other.gameObject.tag=="Out" &&gameObject.tag=="Ball"){
			StoryObj.SendMessage ("State4_1");
			Destroy (gameObject,3);
		}
	}

	void ScopeEffect(Vector3 position){
		GameObject effectobj=Instantiate (Scope, position, Quaternion.identity);
		// Parented under Henkaobj, the effect follows that object until it is destroyed 2 seconds
		// later.
		effectobj.transform.parent=Henkaobj.transform;
		Destroy (effectobj, 2);
	}
}
