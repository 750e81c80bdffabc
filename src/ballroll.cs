using UnityEngine;

public class ballroll : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Stay fires every physics step while touching; the sound starts again only once it has ended.
	/// </summary>
	void OnCollisionStay (Collision collision)
	{

		if (collision.gameObject.tag == "glass" || collision.gameObject.tag == "loder") {
			if (!GetComponent<AudioSource> ().isPlaying)
				GetComponent<AudioSource> ().Play ();
		}
	}
}
