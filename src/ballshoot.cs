/*
 * Fires a ball when the first touch ends, pushing it forward harder the longer the touch was held.
 * Each shot spends one point from the shared tokutensc counter, and timer limits shots to one per
 * second.
 */
using UnityEngine;

public class ballshoot : MonoBehaviour
{
	public GameObject ball;
	public GameObject test;
	public Vector3 x;
	public float testspeed = 0.5f;
	public float testvelo = 80f;
	public float INTERVAL;
	public float timer;
	public GUISkin skin;
	private	float mousetest;
	private float powans;
	private float powtime;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (0 < Input.touchCount) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				powtime = Time.time;
			}
		}

		if (0 < Input.touchCount) {
			if (Input.GetTouch (0).phase == TouchPhase.Ended) {
				powans = Time.time - powtime;

				if (tokutensc.tokutennco > 0 && Time.time - timer >= 1) {
					test = (GameObject)Instantiate (ball, transform.position, transform.rotation);
					// Each axis of the spawned ball's scale is shrunk at random by up to 1%.
					test.transform.localScale = new Vector3 (test.transform.localScale.x * Random.Range (0.99f, 1f), test.transform.localScale.y * Random.Range (0.99f, 1f), test.transform.localScale.z * Random.Range (0.99f, 1f));
					// Hold time is clamped to 0.6–1 s, so a 0.3 s tap pushes with 0.6 × testvelo
					// and a 2 s hold pushes with the full testvelo.
					powans = Mathf.Clamp (powans, 0.6f, 1f);
					test.GetComponent<Rigidbody> ().AddForce (new Vector3 (0, 0, testvelo * powans * Random.Range (0.9f, 1f)));
					GetComponent<AudioSource> ().Play ();
					tokutensc.tokutennco--;
					timer = Time.time;
				}
			}
		}
	}
}
