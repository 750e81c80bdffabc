/*
 * Public handlers that either quit the application or set a loading label and start loading scene
 * 1 asynchronously.
 */
using UnityEngine;

public class titlimanegesc : MonoBehaviour {

	void Start () {}

	void Update () {}

	public void appexit() {Application.Quit();}
	
	public void appstart (){
		GameObject.Find("UI Root/load").GetComponent<UILabel>().text ="loading";
		Application.LoadLevelAsync(1);
		}
		
		
	
	public void apptuta() {}
}
