/*
 * Plays one of seven animation clips on this object's Animator when clicked, chosen by the
 * object's name "1" to "7", then plays the click sound; Start switches the Animator off, so
 * nothing animates until the first click switches it back on.
 */
using UnityEngine;

public class qiuButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<Animator>().enabled = false;//不知道为什么有时候会变成true导致游戏启动的时候动画就开始了，去掉这个设置强制关闭动画
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnPointerClick()
    {
        // Each name maps to one clip; the Animator is re-enabled first because Start disabled it,
        // and Play with layer -1 and time 0 restarts the clip from its beginning even if it is
        // already playing.
        if (gameObject.name == "1")//冲锋
        {
            gameObject.GetComponent<Animator>().enabled = true;
            gameObject.GetComponent<Animator>().Play("maoxianqiu", -1, 0);
        }
        if (gameObject.name == "2")//偷猫
        {
            gameObject.GetComponent<Animator>().enabled = true;
            gameObject.GetComponent<Animator>().Play("maoxianqiu 1", -1, 0);//预备阶段和播放结束一样
        }
        if (gameObject.name == "3")//空隙
        {
            gameObject.GetComponent<Animator>().enabled = true;
            gameObject.GetComponent<Animator>().Play("maoxianqiu 2", -1, 0);//预备阶段和播放结束一样
        }
        if (gameObject.name == "4")//捣蛋鬼
        {
            gameObject.GetComponent<Animator>().enabled = true;
            gameObject.GetComponent<Animator>().Play("maoxianqiu 3", -1, 0);//预备阶段和播放结束一样
        }
        if (gameObject.name == "5")//压臂
        {
            gameObject.GetComponent<Animator>().enabled = true;
            gameObject.GetComponent<Animator>().Play("maoxianqiu 4", -1, 0);//预备阶段和播放结束一样
        }
        if (gameObject.name == "6")//吐毛线球
        {
            gameObject.GetComponent<Animator>().enabled = true;
            gameObject.GetComponent<Animator>().Play("maoxianqiu 5", -1, 0);//预备阶段和播放结束一样
        }
        if (gameObject.name == "7")//bug
        {
            gameObject.GetComponent<Animator>().enabled = true;
            gameObject.GetComponent<Animator>().Play("maoxianqiu 6", -1, 0);//预备阶段和播放结束一样
        }
        // The click sound plays on every click, even when the name matches none of the seven
        // cases.
        SoundManager.Instance.PlayEffect(SoundName.click, 1f);
    }
}
