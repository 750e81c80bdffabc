using UnityEngine;

public class panelmod1sc : MonoBehaviour {

	private Vector3 panelpos;//位置ベクトル
	public bool openflag;//開閉判定

	public AudioClip c;
	public AudioClip o;

	// Use this for initialization
	void Start () {

		openflag=false;
	
	}
	
	// Update is called once per frame
	void Update () {


	
	
	}


	//パネル開閉関数////////////////////////////

	private void open(){

		// Guard keeps repeated open calls from shifting the panel up again; close has the same
		// guard.
		if(!openflag){
			GameObject p=transform.Find("panel").gameObject;

			panelpos=p.transform.localPosition;
			// Offsets must match close exactly (+0.8 y, -0.28 z) so an open then close returns the
			// panel to its start.
			panelpos.y+=0.8f;
			panelpos.z-=0.28f;

			p.transform.localPosition=panelpos;
			p.transform.localRotation= Quaternion.Euler (-45,0,0);

			openflag=true;

			GetComponent<AudioSource>().clip = o;
			GetComponent<AudioSource>().Play ();
		}

	}


	/// <summary>
	/// Reached by name through SendMessageUpwards from panelsw, so renaming breaks that call.
	/// </summary>
	private void close(){


		if(openflag){
			GameObject p=transform.Find("panel").gameObject;

			panelpos=p.transform.localPosition;
			panelpos.y-=0.8f;
			panelpos.z+=0.28f;

			p.transform.localPosition=panelpos;
			p.transform.localRotation= Quaternion.Euler (0,0,0);

			openflag=false;

			GetComponent<AudioSource>().clip = c;
			GetComponent<AudioSource>().Play ();
		}
	}
}
