/*
 * Pays out balls in timed bursts. paycheck adds to a pending count, and once per waitingTime
 * interval Update spends one unit of it by spawning five balls, playing the attached AudioSource
 * and lighting the lamp. An Invoke of lampoff switches the lamp back to gray half a second later.
 */
using UnityEngine;

public class payoutsc : MonoBehaviour {


	public GameObject ball;
	public GameObject test;
	public float velo;
	
	public int payco;

	public Vector3 ballpos;

	public float timer;
	public float waitingTime;

	public float lampwait;
	public float lamptime;

	GameObject lamp;

	int i;


	// Use this for initialization
	void Start () {

		// Looked up by name once, and both Update and lampoff reuse this reference.
		lamp=GameObject.Find("paylamp");
	}
	
	// Update is called once per frame
	void Update () {

		timer+=Time.deltaTime;



		if(timer>waitingTime){
			// Each unit spawns five balls, so paycheck(3) gives 15 balls over three intervals; a
			// count of zero or below pays nothing.
			if(payco>0){

				payoutball();

				GetComponent<AudioSource>().Play ();

				lamp.GetComponent<Renderer>().material.SetFloat("_Shininess",0.01f);
				lamp.GetComponent<Renderer>().material.color=Color.yellow;
				print("shi2"+lamp.GetComponent<Renderer>().material.GetFloat("_Shininess"));
				Invoke("lampoff",0.5f);
			payco--;
		
		}
		// The reset runs even when nothing was paid, so idle intervals also restart the wait.
		timer=0f;
		}



	}
	/// <summary>
	/// Only adds to the pending count; the actual payout happens later in Update.
	/// </summary>
	public void paycheck(int pay){

		payco+=pay;



	}


	void lampoff(){

		lamp.GetComponent<Renderer>().material.SetFloat("_Shininess",1f);
		lamp.GetComponent<Renderer>().material.color=Color.gray;


	}




	/// <summary>
	/// Positions are world-space offsets from the spawner, not rotated with it: (0,0), then x+1,
	/// then x−1, then (x−1, z−1), then (x−1, z+1).
	/// </summary>
	void payoutball(){
		
		
		
		test = (GameObject)Instantiate(ball
		                               ,transform.position
		                               ,transform.rotation);
		// Each axis is shrunk separately to between 95% and 100%, so the balls differ slightly.
		test.transform.localScale = new Vector3(test.transform.localScale.x*Random.Range(0.95f,1f),test.transform.localScale.y*Random.Range(0.95f,1f),test.transform.localScale.z*Random.Range(0.95f,1f));
		// The world-space push has a small sideways x jitter within ±0.1, and a forward z force of
		// 70–100% of velo.
		test.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-0.1f,0.1f),0,velo*Random.Range(0.7f,1f)));

		ballpos=transform.position;

		ballpos.x+=1;

		test = (GameObject)Instantiate(ball
		                               ,ballpos
		                               ,transform.rotation);
		test.transform.localScale = new Vector3(test.transform.localScale.x*Random.Range(0.95f,1f),test.transform.localScale.y*Random.Range(0.95f,1f),test.transform.localScale.z*Random.Range(0.95f,1f));
		test.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-0.1f,0.1f),0,velo*Random.Range(0.7f,1f)));

		// Moves from +1 to −1 on x, the mirror of the second ball.
		ballpos.x-=2;




		test = (GameObject)Instantiate(ball
		                               ,ballpos
		                               ,transform.rotation);
		test.transform.localScale = new Vector3(test.transform.localScale.x*Random.Range(0.95f,1f),test.transform.localScale.y*Random.Range(0.95f,1f),test.transform.localScale.z*Random.Range(0.95f,1f));
		test.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-0.1f,0.1f),0,velo*Random.Range(0.7f,1f)));

		ballpos.z-=1;

		test = (GameObject)Instantiate(ball
		                               ,ballpos
		                               ,transform.rotation);
		test.transform.localScale = new Vector3(test.transform.localScale.x*Random.Range(0.95f,1f),test.transform.localScale.y*Random.Range(0.95f,1f),test.transform.localScale.z*Random.Range(0.95f,1f));
		test.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-0.1f,0.1f),0,velo*Random.Range(0.7f,1f)));

		ballpos.z+=2;

		test = (GameObject)Instantiate(ball
		                               ,ballpos
		                               ,transform.rotation);
		test.transform.localScale = new Vector3(test.transform.localScale.x*Random.Range(0.95f,1f),test.transform.localScale.y*Random.Range(0.95f,1f),test.transform.localScale.z*Random.Range(0.95f,1f));
		test.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-0.1f,0.1f),0,velo*Random.Range(0.7f,1f)));

		
	}
	
	
	
	
}
