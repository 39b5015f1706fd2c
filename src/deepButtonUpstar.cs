/*
 * Hold-to-repeat button for the mUIScript on the shezhi object. While held, it calls 确定进化 on the
 * first frame and then whenever more than 0.0166666 s has passed, and release calls 暂停进化. Update
 * does the repeating and looks GM up again whenever it is null.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class deepButtonUpstar : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    public bool isDown;
    private float delay = 0.2f;

    private float lastIsDownTime;

    public Boolean isStart = true;
    public int leixing;

    public mUIScript GM;

    void start()
    {
        GM = GameObject.Find("shezhi").gameObject.GetComponent<mUIScript>();
    }

    void Update()
    {
        if (GM == null)
        {
            GM = GameObject.Find("shezhi").gameObject.GetComponent<mUIScript>();
        }

        if (isDown)
        {
            if (isStart)
            {
                dianji();
                isStart = false;
            }

            // 0.0166666 s is about one frame at 60 fps, so at that frame rate or lower the call
            // repeats on nearly every held frame.
            if (Time.time - lastIsDownTime > 0.0166666f)
            {
                dianji();
                lastIsDownTime = Time.time;
            }
        }
    }

    void dianji()
    {
       GM.确定进化();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isDown = true;
        lastIsDownTime = Time.time;
        isStart = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        GM.暂停进化();
        isDown = false;
        isStart = false;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isDown = false;
        isStart = false;
    }
}
