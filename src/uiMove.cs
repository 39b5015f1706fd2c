/*
 * Slides a UI element toward the local position in terget and fades its Image and child Text by
 * its offset from the origin; open picks a corner or top target by object name, and close sends it
 * back to the origin.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiMove : MonoBehaviour
{
    public Vector3 terget = new Vector3(0, 0);
    public float speedUp = 100;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, terget, Time.deltaTime * speedUp);
        float zuobiao = gameObject.transform.localPosition.x;
        // Any x below 0.002, negative ones included, switches to y: lanmao at (-240, 220) takes
        // its alpha from 220, about 0.92, while heimao at x 240 reaches 1.0.
        if (gameObject.transform.localPosition.x < 0.002f)//初始化有个位置误差
        { 
            zuobiao = gameObject.transform.localPosition.y;
        }

        Color newCol;
        newCol = gameObject.GetComponent<Image>().color;
        // 0.0041667 is about 1/240, so alpha runs from 0 at the origin to 1 at an offset of 240.
        newCol.a = Mathf.Abs(zuobiao) * 0.0041667f;
        gameObject.GetComponent<Image>().color = newCol;

        Color newCol2;
        newCol2 = gameObject.transform.Find("Text").GetComponent<Text>().color;
        newCol2.a = newCol.a;
        gameObject.transform.Find("Text").GetComponent<Text>().color = newCol2;
    }

    public void open()
    {
        if (gameObject.name == "lanmao")//蓝衣服猫
        {
            terget = new Vector3(-240, 220);
        }
        if (gameObject.name == "heimao")//黑猫
        {
            terget = new Vector3(240, 220);
        }
        if (gameObject.name == "hongmao")//红猫
        {
            terget = new Vector3(-240, -220);
        }
        if (gameObject.name == "baimao")//白猫、黄心心猫，看图片
        {
            terget = new Vector3(240, -220);
        }
        if (gameObject.name == "chuzheng")
        {
            terget = new Vector3(0, 250);
        }
    }

    public void close()
    {
        terget = new Vector3(0, 0);
    }
}
