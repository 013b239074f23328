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
        new Vector3(AboutPrefab.transform.position.x, AboutPrefab.transform.position.y, AboutPrefab.transform.position.z),
        Quaternion.identity
        );


    }


}
