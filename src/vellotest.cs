using UnityEngine;

public class vellotest : MonoBehaviour {

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
	
	void OnTriggerEnter(Collider other) {
		// The entering object needs a Rigidbody, or this line throws.
		Debug.Log(other.gameObject.GetComponent<Rigidbody>().velocity);
	}
}
