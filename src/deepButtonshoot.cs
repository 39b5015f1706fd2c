/*
 * Hold-to-fire button: while pressed it calls shoot on the shooterSystem of the mao object, once
 * on the first held frame and then each time more than 0.36666 s has passed. The pointer handlers
 * only flip flags; Update does the firing and looks GM up again while it is null.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class deepButtonshoot : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    public bool isDown;
    private float delay = 0.2f;

    private float lastIsDownTime;

    public Boolean isStart = true;
    public int leixing;

    public shooterSystem GM;

    void start()
    {
        GM = GameObject.Find("mao").gameObject.GetComponent<shooterSystem>();
    }

    void Update()
    {
        if (GM == null)
        {
            GM = GameObject.Find("mao").gameObject.GetComponent<shooterSystem>();
        }

        if (isDown)
        {
            if (isStart)
            {
                dianji();
                isStart = false;
            }

            // Pressed at t=0, shots go out on the first frame, then on the first frames past about
            // 0.37 s, 0.73 s and so on. The timer resets to the frame time, not the exact
            // deadline.
            if (Time.time - lastIsDownTime > 0.36666f)
            {
                dianji();
                lastIsDownTime = Time.time;
            }
        }
    }

    void dianji()
    {
        GM.shoot(); 
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isDown = true;
        lastIsDownTime = Time.time;
        isStart = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isDown = false;
        isStart = false;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isDown = false;
        isStart = false;
    }
}
