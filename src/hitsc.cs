using UnityEngine;

public class hitsc : MonoBehaviour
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
	/// Plays on any collision while any object tagged kugi exists in the scene.
	/// </summary>
	void OnCollisionEnter (Collision cor)
	{
		if (GameObject.FindGameObjectWithTag ("kugi")) {
			GetComponent<AudioSource> ().Play ();

		}
	}
}
