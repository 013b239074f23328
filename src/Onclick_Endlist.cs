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
        new Vector3 (EndPrefab.transform.position.x, EndPrefab.transform.position.y, EndPrefab.transform.position.z),
        Quaternion.identity
        );
        EndClone.layer = 0;

    }

}
