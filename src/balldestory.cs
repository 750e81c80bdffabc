using UnityEngine;

public class balldestory : MonoBehaviour
{
	public GameObject prefab;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Removes anything that collides with this object, with no tag check.
	/// </summary>
	void OnCollisionEnter (Collision ball)
	{
		Destroy (ball.gameObject);

	}

}
