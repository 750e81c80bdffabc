// Stand-in for NGUI's UILabel (NGUI can't be had here): only the text the scripts set; the host
// prints it.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}
