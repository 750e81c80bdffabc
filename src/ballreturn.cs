using UnityEngine;

public class ballreturn : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Every object entering the trigger refunds one credit and is destroyed.
    /// </summary>
    void OnTriggerEnter(Collider ball)
    {
        tokutensc.tokutennco++;
        Destroy(ball.gameObject);
        Debug.Log("ballreturncall");
    }

}
