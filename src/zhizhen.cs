/*
 * Turns the xian child of maoObj to follow a slider. Each fixed step, any change in slider value
 * since the last step rotates xian, scaled so that 0.5 of slider travel equals 90 degrees. The
 * left/right and A/D keys nudge the slider by 0.01, and the rotation for that nudge happens on the
 * next step.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class zhizhen : MonoBehaviour
{
    public Slider slider;
    public float oldValue;
    public GameObject maoObj;
    public bool 敌人 = false;

    private void Start()
    {
        slider.value = .5f;
    }

    private void Update()
    {
    }

    private void FixedUpdate()
    {
        if (slider.value != oldValue)
        {
           xia();
        }

        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            slider.value -= 0.01f;
        }

        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            slider.value += 0.01f;
        }
               
    }

    public void xia()
    {
        float delta = Mathf.Abs(slider.value - oldValue);
        // Example: going from 0.5 to 0.4 gives delta 0.1 and 18 degrees. Lowering the slider turns
        // xian positively about z, and raising it turns it negatively.
        if (slider.value - oldValue < 0f)
        
        {
            var angle = delta/.5f * 90f;
            
            maoObj.transform.Find("xian").gameObject.transform.Rotate(new Vector3(0, 0, angle));
        }
        else
        {
            var angle = delta/.5f * 90f;
            
            maoObj.transform.Find("xian").gameObject.transform.Rotate(new Vector3(0, 0, angle*-1));
        }
        oldValue = slider.value;
    }
}
