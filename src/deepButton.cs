/*
 * Hold-to-repeat UI button: pressing calls one of GameMain's chuzheng methods, picked by leixing,
 * on the first held frame and then about every 0.1 s until release or until the pointer leaves.
 * The pointer handlers only set flags and a timestamp. Update makes the calls and looks up
 * GameMain on the bg_map object whenever GM is null.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class deepButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    private bool isDown;
    private float delay = 0.2f;

    private float lastIsDownTime;

    private bool isStart = true;
    public int leixing;

    public GameMain GM;

    void start()
    {
        GM = GameObject.Find("bg_map").gameObject.GetComponent<GameMain>();
    }

    void Update()
    {
        if (GM == null)
        {
            GM = GameObject.Find("bg_map").gameObject.GetComponent<GameMain>();
        }

        if (isDown)
        {
            if (isStart)
            {
                dianji();
                isStart = false;
            }

            // Pressed at t=2.0: one call on the first held frame, the next on the first frame past
            // t=2.1, and so on every 0.1 s.
            if (Time.time - lastIsDownTime > 0.1f)
            {
                dianji();
                lastIsDownTime = Time.time;
            }
        }
    }

    void dianji()
    {
        // Values 1 to 5 each pick one method, always passing false; any other leixing makes a
        // press do nothing.
        if (leixing == 1)
        {
            GM.chuzhengzuoshang(false);
        }

        if (leixing == 2)
        {
            GM.chuzhengyouxia(false);
        }

        if (leixing == 3)
        {
            GM.chuzhengzuoxia(false);
        }

        if (leixing == 4)
        {
            GM.chuzhengyou(false);
        }

        if (leixing == 5)
        {
            GM.chuzhengzuo(false);
        }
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
