using UnityEngine;


public class panelsw : MonoBehaviour
{
		private Object smallball;//小玉格納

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
			// Any point value other than 5 awards 15, including zero.
			if (point == 5) {
					GameObject.Find ("tokuten").SendMessage ("toku5");
			} else {
					GameObject.Find ("tokuten").SendMessage ("toku15");

			}//カウンタを取得得点の分足す

			// Closes the panel on any ball entering the hole, after the score is sent.
			SendMessageUpwards ("close");
		}
}
