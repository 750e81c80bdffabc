/*
 * Lets the player show an interstitial ad and cycle the camera through four poses using on-screen
 * GUI buttons. Start records the starting local pose as entry 0, with three fixed poses after it.
 * The pose button then steps posint through the array and wraps around.
 */
using UnityEngine;

public class camsc : MonoBehaviour
{
    public GUISkin skin;
    public Vector3 p1;
    public Vector3 p2;
    public Vector3 p3;
    public Vector3 p4;
    public Quaternion r1;
    public Quaternion r2;
    public Quaternion r3;
    public Quaternion r4;
    private int posint;
    private campos[] posarr;
    public Texture btntex;
    public Texture btntex2;

    private Touch t;

    // Use this for initialization
    void Start()
    {
        posarr = new campos[4];
        // Capturing the startup pose lets cycling return the camera to where it began.
        posarr[0] = new campos(transform.localPosition, transform.localRotation);
        posarr[1] = new campos(new Vector3(-9f, 36f, -16f), Quaternion.Euler(new Vector3(74f, 0f, 0f)));
        posarr[2] = new campos(new Vector3(7f, 20f, -11f), Quaternion.Euler(new Vector3(43f, 290f, 353f)));
        posarr[3] = new campos(new Vector3(-15f, 17f, -15f), Quaternion.Euler(new Vector3(47f, 27f, 6f)));
        posint = 0;

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnGUI()
    {
        GUI.skin = skin;

        // The button rects are fixed pixel positions, so their placement does not scale with
        // screen size.
        if (GUI.Button(new Rect(570f, 0f, 160f, 160f), btntex, "button"))
        {
            // Shows the interstitial that addsc loads at startup.
            NendAdInterstitial.Instance.Show();
        }
        if (GUI.Button(new Rect(570f, 160f, 160f, 160f), btntex2, "button"))
        {

            // After the last pose, back to the first.
            if (posint == posarr.Length - 1)
            {
                posint = 0;
            }
            else
            {
                posint = posint + 1;

            }
            // Poses are applied as local values, relative to the parent. For example, a press at
            // posint 3 sets it to 0 and restores the start pose.
            transform.localPosition = posarr[posint].mp;
            transform.localRotation = posarr[posint].mr;
        }

    }
}
