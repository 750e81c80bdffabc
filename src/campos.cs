/*
 * Pairs a camera position with a rotation as one stored pose.
 */
using UnityEngine;

class campos
{
    public Vector3 mp;
    public Quaternion mr;
    public campos(Vector3 cv, Quaternion camr)
    {
        mp = cv;
        mr = camr;

    }
}
