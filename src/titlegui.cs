/*
 * Draws a title screen with immediate-mode GUI. One button quits the application, and another
 * writes text into the "load" object's GUIText and then loads scene 1.
 */
using UnityEngine;

public class titlegui : MonoBehaviour {
	public GameObject Q;
	public GUISkin skin;
	public Texture btntex;
	public Texture btntey;
	public Texture btntez;
	
	
	void Start () {
		Q = GameObject.Find("load");

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		// The skin is set on every OnGUI pass so that the buttons drawn after it use it.
		GUI.skin = skin;
		
		if(GUI.Button(new Rect (560,0,160,160),btntex,"button")){
			Application.Quit();

		}
		if(GUI.Button(new Rect (120,640,480,160),btntey,"button")) {
			// The text is set before LoadLevel because the synchronous load replaces the current
			// scene.
			Q.GetComponent<GUIText>().text ="ロード中"; 
			Application.LoadLevel(1);
		}
		if(GUI.Button(new Rect (120,810,480,160),btntez,"button")) {
			


		}



	}


}
