using UnityEngine;
public class OnclickDestroy : MonoBehaviour {
	
    // Use this for initialization
    void Start () {
	
    }
    void OnMouseDown()
    {
        // Removes this whole object, including any children, on click.
        Destroy(this.gameObject);
    }

}
