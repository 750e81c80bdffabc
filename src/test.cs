/*
 * When any collider enters this object's trigger, it sends an "open" message to four objects under
 * tablebase that were found once at start.
 */
using UnityEngine;

public class test : MonoBehaviour {

	private GameObject pne;
	private GameObject pne2;
	private GameObject pne3;
	private GameObject pne4;
	
	
	void Start () {
		
		// Paths are resolved only here; a missing object leaves its field null.
		pne=GameObject.Find("tablebase/pp");
		pne2=GameObject.Find("tablebase/pp2");
		pne3=GameObject.Find("tablebase/pp3");
		pne4=GameObject.Find("tablebase/pp4");
		
		
		

	}
	
	// Update is called once per frame
	void Update () {
	


	
	}
	
	
	
	void OnTriggerEnter(Collider other){
		
		// SendMessage runs a method named open on every script of the target object.
		pne.SendMessage("open");
			pne2.SendMessage("open");
			pne3.SendMessage("open");
			pne4.SendMessage("open");
			
			
		
		
		
	
		

		
    }


}
