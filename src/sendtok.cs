using UnityEngine;


public class sendtok : MonoBehaviour
{
	//当たり判定に反応させたいオブジェクトにアタッチしよう

	public int point;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}


	void OnTriggerEnter (Collider other)
	{//当たり判定
		// Same scoring as panelsw but leaves the panel as it is; non-5 values award 15.
		if (point == 5) {
			GameObject.Find ("tokuten").SendMessage ("toku5");
		} else {
			GameObject.Find ("tokuten").SendMessage ("toku15");
		
		}//カウンタを取得得点の分足す
	}
}
