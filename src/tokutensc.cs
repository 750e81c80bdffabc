/*
 * Keeps a static score that starts at 15. Other scripts raise it with toku5 or toku15, each of
 * which also sends paycheck with 1 or 3 to the payout object, and OnGUI draws the count.
 */
using UnityEngine;

public class tokutensc : MonoBehaviour {
	
	private GameObject ca;
	private GameObject pay;
	
	void Start (){
		pay=GameObject.Find("payout");
		
		print(pay);	

		tokutennco=15;
	}
	
	
	// Update is called once per frame
	void Update (){

		
	}
	
	/// <summary>
	/// Static, so Start in any instance resets the one shared value.
	/// </summary>
	public static int tokutennco;
	public GUISkin skin;
	
	
	
	
	void toku5(){
		
		tokutennco+=5;
		pay.SendMessage("paycheck",1);
		
		}
		
	void toku15(){
		tokutennco+=15;
		pay.SendMessage("paycheck",3);
		

		}	
	
	void OnGUI(){
		GUI.skin = skin;
		
		GUI.Label(new Rect(160,160,400,160), "持ち球 "); 
		GUI.Label(new Rect(160,210,400,160), tokutennco.ToString()); 
	
		 }
	
	
	
	}
