/*
 * Each click plays a sound and spawns another AboutPrefab copy at the prefab's position; earlier
 * copies remain, as the reference is overwritten.
 */
using UnityEngine;

public class Onclick_about : MonoBehaviour
{
    public GameObject AboutPrefab;

    GameObject AboutClone;

    // Use this for initialization
    void Start()
    {

    }

    void OnMouseDown()
    {

        GetComponent<AudioSource>().Play();

        AboutClone = Instantiate(
        AboutPrefab,
        AboutPrefab.transform.position,
        Quaternion.identity
        );


    }


}
