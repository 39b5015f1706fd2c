/*
 * Plays the Animator state baozha on Start and destroys the GameObject once more than time seconds
 * (1.5 by default) have passed.
 */
using DG.Tweening;
using UnityEngine;

public class zidongxiaoshi : MonoBehaviour
{
    public float time = 1.5f;
    private float startTime;

    private void Start()
    {
        startTime = Time.time;
        gameObject.GetComponent<Animator>().Play("baozha");
    }

    private void Update()
    {
        if (Time.time - startTime > time)
        {
            Destroy(gameObject);
        }
    }
}
