using UnityEngine;

public class otherGameLock : MonoBehaviour
{

    //是否解锁
    public bool isOpen = true;//只是默认初始化


    // Start is called before the first frame update
    void Start()
    {
        oCLock();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The "background" child is the lock cover: hidden when unlocked, shown when locked.
    /// Transform.Find returns null if that child is missing.
    /// </summary>
    public void oCLock()//打开or关闭小游戏面板
    {
        if (isOpen)
        {
            gameObject.transform.Find("background").gameObject.SetActive(false);
        }
        else {
            gameObject.transform.Find("background").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Setting isOpen directly does not update the cover; this call does.
    /// </summary>
    public void setLockState(bool state) {
        isOpen = state;
        oCLock();
    }
    
}
