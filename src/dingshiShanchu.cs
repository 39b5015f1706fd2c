/*
 * Destroys its own GameObject once more than 1.5 s have passed since Start, checked each fixed
 * step.
 */
using DG.Tweening;
using UnityEngine;

public class dingshiShanchu : MonoBehaviour
{
    private float time;

    private void Start()
    {
        time = Time.time;
    }

    private void FixedUpdate()
    {
        if (Time.time - time > 1.5f)
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
    }
}
