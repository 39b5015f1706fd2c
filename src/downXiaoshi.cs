/*
 * Makes a sprite drift, fade and vanish. Start picks a random per-step offset and a random fade
 * delay; each fixed step moves the object, lowers alpha once the delay has passed, and destroys it
 * after 3.5 s.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class downXiaoshi : MonoBehaviour
{
    private float overTime;
    private float xiaoshiTime;
    private Vector3 poss;
    private float suijiTime;

    void Start()
    {
        overTime = Time.time;
        xiaoshiTime = Time.time;
        poss = new Vector3(UnityEngine.Random.Range(-.01f, .01f), (UnityEngine.Random.Range(-.01f, .01f)));
        suijiTime = UnityEngine.Random.Range(0.6f, 1.5f);
    }

    void Update()
    {
    }

    private void FixedUpdate()
    {
        if (Time.time - xiaoshiTime > suijiTime)
        {
            var color = gameObject.GetComponent<SpriteRenderer>().color;
            // From full opacity, alpha reaches zero after about 67 steps (1 / 0.015).
            color.a -= .015f;
            gameObject.GetComponent<SpriteRenderer>().color = color;
        }

        gameObject.transform.position = new Vector3(gameObject.transform.position.x + poss.x,
            gameObject.transform.position.y + poss.y, gameObject.transform.position.z);
        if (Time.time - overTime > 3.5f)
        {
            Destroy(gameObject);
        }
    }
}
