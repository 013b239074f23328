/*
 * Instance runs FindObjectOfType on every read, so it is null while no T exists.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {

	public static T Instance {
		get {
			return FindObjectOfType<T> ();
		}
	}
}
