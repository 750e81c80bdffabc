/*
 * When a collider enters this trigger, it asks the tokuten object to add 15 points and then sends
 * "open" to pp through pp4 under tablebase.
 */
using UnityEngine;

public class turnplsc : MonoBehaviour {

	private GameObject pne;
	private GameObject pne2;
	private GameObject pne3;
	private GameObject pne4;
	
	
	void Start () {
		
		pne=GameObject.Find("tablebase/pp");
		pne2=GameObject.Find("tablebase/pp2");
		pne3=GameObject.Find("tablebase/pp3");
		pne4=GameObject.Find("tablebase/pp4");
		
		
		

	}
	
	// Update is called once per frame
	void Update () {
	


	
	}
	
	
	
	void OnTriggerEnter(Collider other){
		
		// Found by name on each entry, unlike the four panels cached in Start.
		GameObject.Find("tokuten").SendMessage("toku15");
		
		pne.SendMessage("open");
		pne2.SendMessage("open");
		pne3.SendMessage("open");
		pne4.SendMessage("open");
		
		
	
		

		
    }

	
}
