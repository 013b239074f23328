/*
 * Each click plays a sound and spawns a new, unrotated copy of EndPrefab at the prefab's own
 * position.
 */
using UnityEngine;

public class Onclick_Endlist : MonoBehaviour
{
    public GameObject EndPrefab;

    GameObject EndClone;

    // Use this for initialization
    void Start()
    {

    }

    void OnMouseDown()
    {

        GetComponent<AudioSource>().Play();

        EndClone = Instantiate(
        EndPrefab,
        EndPrefab.transform.position,
        Quaternion.identity
        );
        // Puts the clone on layer 0, whatever layer the prefab uses.
        EndClone.layer = 0;

    }

}
