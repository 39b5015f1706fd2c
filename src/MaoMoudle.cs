/*
 * Holds the food and cat counts and mirrors them into UI text found by name in the scene. addFood
 * and reduceFood change food and also refresh lockfood (food times 7) and lockfood1 (food divided
 * by 7). They copy food into Main_Jumao's mZhi.ziyuan, save through GameMain and show a "+n" or
 * "-n" popup. FixedUpdate checks food against those two copies and puts it back from them when it
 * has risen more than 10000 above what they imply.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaoMoudle : MonoBehaviour {

    public long food;
    public long lockfood;
    public long lockfood1;
    public int maoNum;
    public GameObject ziyuanObj;
    public GameObject maoNumObj;
    public GameMain gm;
    public bool isInit;
    void Start()
    {
        initMoudle();
    }

    /// <summary>
    /// The isInit guard makes this run once. It needs bg_map, ziyuanshuliang and maoshuliang in the
    /// scene, and if several children are named text, the last one visited is kept.
    /// </summary>
    public void initMoudle()
    {
        if (isInit == false)
        {
            gm = GameObject.Find("bg_map").GetComponent<GameMain>();
            Transform[] tra = GameObject.Find("ziyuanshuliang").GetComponentsInChildren<Transform>();
            foreach (Transform trans in tra)
            {
                if (trans.name == "text")
                {
                    ziyuanObj = trans.gameObject;
                }
            }
            tra.Initialize();
            tra = GameObject.Find("maoshuliang").GetComponentsInChildren<Transform>();
            foreach (Transform trans in tra)
            {
                if (trans.name == "text")
                {
                    maoNumObj = trans.gameObject;
                }
            }
            isInit = true;
        }
    }
    // Update is called once per frame
    void Update () {
		
	}
    private void FixedUpdate()
    {
        // Example: addFood leaves food 1000, lockfood 7000 and lockfood1 142. If food is then set
        // to 20000 without them, 20000 minus 1000 exceeds 10000, so food returns to 1000 and
        // lockfood1 to 142.
        if (food - (lockfood/7)>10000)
        {
            food = lockfood / 7;
            lockfood1 = food / 7;
        }
        // Integer division leaves lockfood1*7 up to 6 below food, so only the 10000 margin makes
        // this fire. A reset sets food to a multiple of 7 and rebuilds lockfood from it.
        if (food - lockfood1*7>10000)
        {
            food = lockfood1 * 7;
            lockfood = food * 7;
        }
    }

    public void addMaoSize(int num)
    {
        maoNum += num;
        maoNumObj.GetComponent<Text>().text = maoNum.ToString();
    }

    public void deleteMaoSize(int num)
    {
        maoNum -= num;
        maoNumObj.GetComponent<Text>().text = maoNum.ToString();
    }

    public void addFood(long num)
    {
        food += num;
        // The copies have to be refreshed in step with food, or the next FixedUpdate would take a
        // gain over 10000 as out of range and undo it.
        lockfood = food*7;
        lockfood1 = food / 7;
        sysnShow();
        gameObject.GetComponent<Main_Jumao>().mZhi.ziyuan = food;
        gm.saveData();
        // Each line looks up the path again, so Main_t/Main/Canvas/增加提示 must exist with a
        // tishishangsheng component and a Text child.
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("增加提示").gameObject.SetActive(true);
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("增加提示").gameObject.GetComponent<tishishangsheng>().重置();
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("增加提示").gameObject.GetComponent<tishishangsheng>().type = true;
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("增加提示").gameObject.transform.Find("Text").GetComponent<Text>().text = "+" + num.ToString();
    }

    public void reduceFood(int num)
    {
        food -= num;
        lockfood = food * 7;
        lockfood1 = food / 7;
        // This sets only the food text, leaving the font size and the cat count text as they were.
        ziyuanObj.GetComponent<Text>().text = food.ToString();
        gameObject.GetComponent<Main_Jumao>().mZhi.ziyuan = food;
        gm.saveData();
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("增加提示").gameObject.SetActive(true);
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("增加提示").gameObject.GetComponent<tishishangsheng>().重置();
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("增加提示").gameObject.GetComponent<tishishangsheng>().type = true;
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("增加提示").gameObject.transform.Find("Text").GetComponent<Text>().text = "-" + num.ToString();
    }
    public void sysnShow()
    {
        ziyuanObj.GetComponent<Text>().text = food.ToString();
        // The checks rise in order and each later one overwrites the size, so the largest
        // threshold passed wins: 5000000000 gets 30. At 100000 or below the size is left
        // unchanged.
        if (food > 100000)
        {
            this.ziyuanObj.GetComponent<Text>().fontSize = 45;
        }
        if (food > 10000000)
        {
            this.ziyuanObj.GetComponent<Text>().fontSize = 40;
        }
        if (food > 100000000)
        {
            this.ziyuanObj.GetComponent<Text>().fontSize = 35;
        }
        if (food > 1000000000)
        {
            this.ziyuanObj.GetComponent<Text>().fontSize = 30;
        }
        if (food > 10000000000)
        {
            this.ziyuanObj.GetComponent<Text>().fontSize = 25;
        }
        if (food > 100000000000)
        {
            this.ziyuanObj.GetComponent<Text>().fontSize = 22;
        }
        maoNumObj.GetComponent<Text>().text = maoNum.ToString();
    }
}
