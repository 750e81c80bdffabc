/*
 * Uses the same trigger flow as turnplsc, but acts on panels pp5 to pp8 and sends toku5, which
 * adds 5 points and sends paycheck 1.
 */
using UnityEngine;

public class turnplsc15 : MonoBehaviour {

	private GameObject pne;
	private GameObject pne2;
	private GameObject pne3;
	private GameObject pne4;
	
	
	void Start () {
		
		pne=GameObject.Find("tablebase/pp5");
		pne2=GameObject.Find("tablebase/pp6");
		pne3=GameObject.Find("tablebase/pp7");
		pne4=GameObject.Find("tablebase/pp8");
		
		
		

	}
	
	// Update is called once per frame
	void Update () {
	


	
	}
	
	
	
	void OnTriggerEnter(Collider other){
	
		// Sent first, so the score rises before any panel receives open.
		GameObject.Find("tokuten").SendMessage("toku5");
		
		pne.SendMessage("open");
		pne2.SendMessage("open");
		pne3.SendMessage("open");
		pne4.SendMessage("open");
		
		
	
		

		
    }

	
}
