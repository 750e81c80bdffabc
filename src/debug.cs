/*
 * Shows a frames-per-second figure and the last touch position in this object's GUIText, refreshed
 * every half second. Separately, the begin and end times of the first touch give a hold duration
 * in powans.
 */
using UnityEngine;




public class debug : MonoBehaviour

{

    private const float INTERVAL = 0.5f; //fps表示更新間隔

    private float oldTime;

    private float powsec;

    //※fps表示用

    private int frame; //フレーム数

    private float frameRate; //フレームレート

    private Touch t;

    private GameObject powtext;
    private int tcount;
    private TouchPhase tph;
    private float powtime;
    private float powans;



    void Start()

    {

        /* fps表示処理 ※この下 */

        oldTime = Time.realtimeSinceStartup;

        /* fps表示処理 ※ここまで */

    }
    void Update()
    {
        if (0 < Input.touchCount)
        {
            // Storing the touch keeps its position on screen after the finger lifts.
            t = Input.GetTouch(0);
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                powtime = Time.time;

            }
        }

        if (0 < Input.touchCount)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                powans = Time.time - powtime;
            }
        }


        /* fps表示処理 ※この下 */
        frame ++;

        // Real time is used, so Time.timeScale does not affect the measured rate.
        float fnow = Time.realtimeSinceStartup;

        float sec = fnow - oldTime;

        if (sec >= INTERVAL)
        {
            // Frames counted since the last refresh are divided by the elapsed seconds, e.g. 30
            // frames over 0.5 s gives 60.
            frameRate = frame / sec;


            // Requires a GUIText component on the same object.
            GetComponent<GUIText>().text = "FPS" + frameRate.ToString() + "\ntp.x=" + t.position.x + "\ntp.y=" + t.position.y;

            // Resetting the start time and frame count begins a new measuring window.
            oldTime = Time.realtimeSinceStartup;

            frame = 0;

        }

        /* fps表示処理 ※ここまで */

    }
}
