using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The store's feed button: while pressed it feeds the big cat once right away, then every
/// durationThreshold seconds until the pointer is released or leaves.
/// </summary>
public class jumaoshiyong : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    public float durationThreshold = 0.015f;
    private bool isDown;
    private float lastIsDownTime;

    private Main_Jumao Jumao
    {
        get { return GameObject.Find("jumao").GetComponent<Main_Jumao>(); }
    }

    void Update()
    {
        if (isDown && Time.time - lastIsDownTime > durationThreshold)
        {
            Jumao.longBig();
            lastIsDownTime = Time.time;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isDown = true;
        lastIsDownTime = Time.time;
        Jumao.newLongBig();
        Jumao.longBig();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isDown = false;
        Jumao.exitBig();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isDown = false;
        Jumao.exitBig();
    }
}
