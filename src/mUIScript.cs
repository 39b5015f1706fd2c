/*
 * Runs the main-screen UI of a Unity scene: a settings panel that slides on the Y axis, a hint
 * board, store and info panels, and a staged upgrade window for one chosen cat object. Most public
 * methods show, hide or animate objects found by name in the hierarchy and play a sound through
 * SoundManager. The upgrade runs 打开升阶, then 选择猫 and 打开升阶前景, then repeated 确定进化 calls until 完成进化
 * and 进化退出; 退出升阶 and 关闭升阶前景 are the other ways out. FixedUpdate slides the settings panel and
 * moves the five portraits while 升阶窗口 is set. It also calls 关闭升阶 on every step, which runs the
 * one-second teardown timers, the 底板遮罩 fill, and the reverse drain while 退化中 is set. Food moves
 * through MaoMoudle in small steps, and their running total is kept in 升阶保存数量.
 */
using UnityEngine;
using UnityEngine.UI;

public class mUIScript : MonoBehaviour
{

    /// <summary>
    /// State of the settings slide: 1 while opening or open, 2 while closing, 0 once closed. isRun
    /// is true only while a slide is in progress, and FixedUpdate clears it on arrival.
    /// </summary>
    public int isopen;
    public bool isRun;
    /// <summary>
    /// Start replaces this, jumaoObj and GMObj with lookups by name, so any values assigned in the
    /// Inspector are not kept.
    /// </summary>
    public Transform _openPoi;
    public GameObject jumaoObj;
    public GameMain GMObj;
    /// <summary>
    /// openTishiban reads this array as tishipai[type - 1], so it needs five entries to serve types
    /// 1 to 5.
    /// </summary>
    public Sprite[] tishipai;
    /// <summary>
    /// Both components are Y positions for the slide: x is the open height and y is the closed
    /// height. Start overwrites the initializer with 1550 and 525.1.
    /// </summary>
    public Vector2 target = new Vector2(0, 0);

    /// <summary>
    /// True from 打开升阶 until 退出升阶 or 进化退出. While it is set, FixedUpdate moves the portraits in 人物
    /// toward 目标点.
    /// </summary>
    public bool 升阶窗口;
    public GameObject 升阶mask;
    /// <summary>
    /// Time.time stamp read by 是否可以关闭 to block closing for one second after the window or its
    /// foreground opens or closes.
    /// </summary>
    float 延时关闭;
    /// <summary>
    /// Total food the chosen upgrade costs, set by 更新升阶信息. A negative value means food is handed
    /// out instead of taken, and the value is 100000000 when the target cat has a nonzero 拟态.
    /// </summary>
    public int 升阶消耗数量;
    /// <summary>
    /// Food already moved toward 升阶消耗数量 in this upgrade. 消耗效果 and 消耗效果1 keep it between 0 and the
    /// absolute cost, and 消耗效果2 and 完成进化 set it to 0.
    /// </summary>
    public int 升阶保存数量;
    public Sprite[] 小猫圆形;
    public Sprite[] 大猫圆形;
    public Sprite[] 大猫卡片;
    /// <summary>
    /// Direction of the 底板遮罩 fill in 关闭升阶: true grows it and false shrinks it.
    /// </summary>
    bool 进入或退出=true;
    /// <summary>
    /// Earliest Time.time at which the shiyong effect may play again. The three 消耗效果 methods push
    /// it 0.12 s ahead, so rapid calls play the sound at most about eight times a second.
    /// </summary>
    float maobuttonbgm = 0;

    /// <summary>
    /// While true, 关闭升阶 drains progress on every fixed step instead of 确定进化 adding to it. It is set
    /// by 暂停进化 and 停止进化, and cleared by 确定进化, the open and close methods, or once everything
    /// reaches zero.
    /// </summary>
    bool 退化中;
    /// <summary>
    /// Progress measured in bar units. Each 确定进化 call adds about 1/60, so filling 选择人物 bars takes
    /// roughly 选择人物 × 60 calls, and the first call after progress passes 选择人物 runs 完成进化.
    /// </summary>
    float 进化点数;
    /// <summary>
    /// pre动画, pretime and pre前景 are Time.time stamps that arm one-second delayed actions in 关闭升阶.
    /// Each is set to -100 once its action has run, and their starting value of 0 never passes the
    /// &gt; 0 check.
    /// </summary>
    float pre动画;
    float pretime;

    float pre前景;

    /// <summary>
    /// Image whose fillAmount 关闭升阶 animates while 开启底板 is true. 选择猫 activates it at fill 0 if it is
    /// hidden, and the pretime teardown hides it again.
    /// </summary>
    public GameObject 底板遮罩;
    bool 开启底板;

    /// <summary>
    /// Chosen upgrade type, 1 to 5, or 0 for none. It indexes 大猫圆形 and 大猫卡片 as 选择人物 - 1 and divides
    /// the step sizes. 消耗效果, 消耗效果1 and 打开升阶前景 return early when it is 0.
    /// </summary>
    public int 选择人物;

    /// <summary>
    /// 确定进化 sets 进化段音乐 to the index of the bar being filled, and 进化一段 copies it into 进化段音乐1 when it
    /// changes.
    /// </summary>
    short 进化段音乐;
    short 进化段音乐1;

    // 升级界面
    public Vector2[] 目标点 = new Vector2[5];

    /// <summary>
    /// Particle tints picked by 选择猫, one for each type from 1 to 5. Each is written as 0–255
    /// channel values divided by 255.
    /// </summary>
    public Color 白猫 = new Color(255 / 255f, 255 / 255f, 255 / 255f);
    public Color 黑猫 = new Color(232 / 255f, 153 / 255f, 255 / 255f);
    public Color 蓝猫 = new Color(114 / 255f, 225 / 255f, 255 / 255f);
    public Color 红猫 = new Color(255 / 255f, 114 / 255f, 134 / 255f);
    public Color 黄猫 = new Color(255 / 255f, 253 / 255f, 153 / 255f);

    /// <summary>
    /// Five portrait objects paired by index with 目标点. 移动到目标点 reads indexes 0 to 4, so both arrays
    /// need at least five entries.
    /// </summary>
    public GameObject[] 人物;

    /// <summary>
    /// Cat being upgraded, set by 打开升阶. Its MaoAward.type and MaoMove.拟态 decide the cost and the
    /// labels in 更新升阶信息.
    /// </summary>
    public GameObject 目标猫;

    private void Start()
    {
        // GameObject.Find returns only active objects, so Content, jumao and bg_map must be active
        // when Start runs.
        _openPoi = GameObject.Find("Content").transform;
        jumaoObj = GameObject.Find("jumao");
        GMObj = GameObject.Find("bg_map").GetComponent<GameMain>();

        target.x = 1550;
        target.y = 525.1f;

        GMObj.initCloseAnima();
    }

    void Update()
    {
        
    }

    private void FixedUpdate()
    {

        

        if (isopen == 1 && isRun == true)
        {
            Vector3 pos = _openPoi.localPosition;
            // Lerp is given the target first, so each step keeps only the fraction t of the
            // remaining gap: new = target + (current − target) × t, with t = 30.01 ×
            // Time.deltaTime, which inside FixedUpdate is the fixed step. At 0.02 s t is about
            // 0.6, so a panel at 525.1 lies about 615 units short of 1550 after one step and about
            // 369 short after two.
            pos.y = Mathf.Lerp(target.x, _openPoi.localPosition.y, 30.01f * Time.deltaTime);
            _openPoi.localPosition = pos;

            // Opening stops within 0.10 units of the target, about 18 steps from the closed height
            // at a 0.02 s step. isopen stays 1 so openShezhi can later start the close.
            if (Mathf.Abs(_openPoi.localPosition.y - target.x) < 0.10f)
            {
                isRun = false;
            }
        }

        if (isopen == 2 && isRun == true)
        {
            Vector3 pos = _openPoi.localPosition;
            pos.y = Mathf.Lerp(target.y, _openPoi.localPosition.y, 30.01f * Time.deltaTime);
            _openPoi.localPosition = pos;

            // Closing uses a tighter 0.01 tolerance and sets isopen back to 0 on arrival.
            if (Mathf.Abs(_openPoi.localPosition.y - target.y) < 0.01f)
            {
                isopen = 0;
                isRun = false;
            }
        }

        // Portraits move only while the window is open. 关闭升阶 still runs on every step because its
        // timers and drain must finish after 升阶窗口 is cleared.
        if (升阶窗口)
        {
            移动到目标点();
        }
        关闭升阶();
    }

    //设置
    public void openShezhi()
    {
        // Toggles the panel only when no slide is running. The opening branch sets isRun, so the
        // closing check below fails in the same call. A call made during a slide only plays the
        // sound.
        if (isopen != 1)
        {
            if (isRun == false)
            {
                GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("shezhiback").gameObject.SetActive(true);
                isopen = 1;
                isRun = true;
                gengxinJiemian();
                // Collisions are turned off while the panel is open and turned back on in the
                // closing branch and in closeShezhi, and dian2 is hidden for the same span.
                jumaoObj.GetComponent<Main_Jumao>().取消所有猫碰撞();
                GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("dian2").gameObject.SetActive(false);
            }
            
        }
        if (isopen == 1)
        {
            if (isRun == false)
            {
                GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("shezhiback").gameObject.SetActive(false);
                GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("dian2").gameObject.SetActive(true);
                isopen = 2;
                isRun = true;
                jumaoObj.GetComponent<Main_Jumao>().打开所有猫碰撞();
            }
                

        }
        SoundManager.Instance.PlayEffect(SoundName.zhanting);
    }
    public void closeShezhi()
    {
         // Starts the closing slide only when idle, but restores collisions and dian2 even while a
         // slide is running. Unlike the closing branch of openShezhi, it leaves shezhiback as it
         // is.
         if (!isRun)
        {
            isopen = 2;
            isRun = true;
        }
        jumaoObj.GetComponent<Main_Jumao>().打开所有猫碰撞();
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("dian2").gameObject.SetActive(true);
        SoundManager.Instance.PlayEffect(SoundName.zhanting);
    }
    public void openTishiban(int type)
    {
        // Types 1 to 5 pick tishipai[type - 1]. Any other value keeps whatever sprite the board
        // showed last, and the board still opens.
        GameObject tishiban = GameObject.Find("Main").transform.Find("Canvas").transform.Find("tishiban_da").gameObject;

        if (type == 1)
        {
            tishiban.GetComponent<Image>().sprite = tishipai[0];
        }
        if (type == 2)
        {
            tishiban.GetComponent<Image>().sprite = tishipai[1];
        }
        if (type == 3)
        {
            tishiban.GetComponent<Image>().sprite = tishipai[2];
        }
        if (type == 4)
        {
            tishiban.GetComponent<Image>().sprite = tishipai[3];
        }
        if (type == 5)
        {
            tishiban.GetComponent<Image>().sprite = tishipai[4];
        }
        tishiban.SetActive(true);

        tishiban.GetComponent<Animator>().enabled = true;
        tishiban.GetComponent<Animator>().Play("tishiban_chuxian");
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("tishiban_back").gameObject.SetActive(true);
        SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
    }
    public void closeTishiban()
    {
        GameObject tishiban = GameObject.Find("Main").transform.Find("Canvas").transform.Find("tishiban_da").gameObject;
        // The board is made active rather than hidden so its Animator can play the closing clip.
        // This method deactivates only tishiban_back.
        tishiban.SetActive(true);
        tishiban.GetComponent<Animator>().enabled = true;
        tishiban.GetComponent<Animator>().Play("tishiban_guanbi");
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("tishiban_back").gameObject.SetActive(false);
        SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
    }
    /// <summary>
    /// Refreshes the settings texts. openShezhi calls this only when opening, so the panel shows
    /// values from the moment it opened.
    /// </summary>
    public void gengxinJiemian()
    {
        gengxinTizhong();
        gengxinEX();
        gengxinOtherGameClock();
        gengxinPkSize();
    }
    public void gengxinOtherGameClock()
    {
        // The other-game entry unlocks at level 15 or above. Below that, only the unlock flag
        // isOpen is cleared and the visuals are left as they are.
        if (GMObj.getCurLevel().x >= 15)
        {
            gameObject.transform.Find("Content").transform.Find("otherGame").GetComponent<otherGameLock>().isOpen = true;
            GameObject.Find("shezhi").transform.Find("Content").transform.Find("otherGame").transform.Find("background").gameObject.SetActive(false);
            GameObject.Find("shezhi").transform.Find("Content").transform.Find("otherGame").transform.Find("size").gameObject.SetActive(true);
            return;
        }
        gameObject.transform.Find("Content").transform.Find("otherGame").GetComponent<otherGameLock>().isOpen = false;
    }
    public void gengxinPkSize()
    {
        GameObject.Find("shezhi").transform.Find("Content").transform.Find("otherGame").transform.Find("size").GetComponent<Text>().text = GMObj.pkSize.ToString();
    }
    public void gengxinEX()
    {
        // x is shown as the level, and y and z serve as the lower and upper growUp bounds of that
        // level. Casting the range to int turns any gap smaller than 1 into a full bar and avoids
        // a division by zero. Otherwise the bar is (growUp − y) / (z − y): for example, y 100, z
        // 200 and growUp 150 give 0.5.
        Vector3 level = GMObj.getCurLevel();
        gameObject.transform.Find("Content").transform.Find("level").gameObject.GetComponent<Text>().text = level.x.ToString() + "级";
        if ((int)(level.z - level.y) == 0)
        {
            gameObject.transform.Find("Content").transform.Find("level").transform.Find("exp").GetComponent<Slider>().value = 1;
            return;
        }
        gameObject.transform.Find("Content").transform.Find("level").transform.Find("exp").GetComponent<Slider>().value = (jumaoObj.GetComponent<Main_Jumao>().growUp - level.y) / (level.z - level.y);
    }
    //刷新体重
    public void gengxinTizhong()
    {
        // The text is 2 + growUp / (BigNum − 100), rounded to three decimals, then multiplied by
        // 拟态 × 3. For example, growUp 50 and BigNum 200 give 2.5, and with 拟态 1 the text reads
        // 7.5. A 拟态 of 0 always shows 0.
        float now = GameObject.Find("jumao").GetComponent<Main_Jumao>().growUp;
        float all = GameObject.Find("jumao").GetComponent<Main_Jumao>().BigNum;
        gameObject.transform.Find("Content").transform.Find("tizhong").gameObject.GetComponent<Text>().text = (Mathf.Round((2.0f + now / (all - 100)) * 1000) / 1000 * (GameObject.Find("jumao").GetComponent<Main_Jumao>().拟态 * 3) ).ToString();
    }

    public void musicValue(float even)
    {
        // One value sets both the music and the effect sources, so this slider cannot give them
        // different volumes.
        SoundManager.Instance.m_ASBGM.volume = even;
        SoundManager.Instance.m_ASEffect.volume = even;
        GMObj.GetComponent<GameMain>().saveData();
        GMObj.setMusicValue(even);
    }
    public void openStore()
    {
        // Opens the four store entries and chuzheng through uiMove, hides jumaoButton and blocks
        // its clicks, shows storeBack, and turns cat collisions off. cloceStore reverses each of
        // these steps.
        GameObject.Find("store").transform.Find("lanmao").GetComponent<uiMove>().open();
        GameObject.Find("store").transform.Find("baimao").GetComponent<uiMove>().open();
        GameObject.Find("store").transform.Find("hongmao").GetComponent<uiMove>().open();
        GameObject.Find("store").transform.Find("heimao").GetComponent<uiMove>().open();
        GameObject.Find("chuzheng").GetComponent<uiMove>().open();
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("store").transform.Find("jumaoshiyong").gameObject.SetActive(true);

        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jumaoButton").gameObject.SetActive(false);
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jumaoButton").GetComponent<Button>().interactable = false;

        // At a growUp of 40 or more the helper text is replaced, and cloceStore does not restore
        // the earlier text.
        if (jumaoObj.GetComponent<Main_Jumao>().growUp >= 40)
        {
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("store").transform.Find("jumaoshiyong").transform.Find("Text").GetComponent<Text>().text = "你已经很胖了";
        }
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").gameObject.transform.Find("storeBack").gameObject.SetActive(true);

        SoundManager.Instance.PlayEffect(SoundName.jumaoclick);
        jumaoObj.GetComponent<Main_Jumao>().syncStoreShow();
        jumaoObj.GetComponent<Main_Jumao>().取消所有猫碰撞();
    }
    public void cloceStore()
    {
        GameObject.Find("store").transform.Find("lanmao").GetComponent<uiMove>().close();
        GameObject.Find("store").transform.Find("baimao").GetComponent<uiMove>().close();
        GameObject.Find("store").transform.Find("hongmao").GetComponent<uiMove>().close();
        GameObject.Find("store").transform.Find("heimao").GetComponent<uiMove>().close();
        GameObject.Find("chuzheng").GetComponent<uiMove>().close();
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("store").transform.Find("jumaoshiyong").gameObject.SetActive(false);
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jumaoButton").gameObject.SetActive(true);
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jumaoButton").GetComponent<Button>().interactable = true;

        // Plain GameObject.Find sees only active objects, and openStore leaves storeBack active
        // for this call to find.
        GameObject.Find("storeBack").SetActive(false);

        SoundManager.Instance.PlayEffect(SoundName.click);
        jumaoObj.GetComponent<Main_Jumao>().打开所有猫碰撞();
    }
    public void getBaimao()
    {
        jumaoObj.GetComponent<Main_Jumao>().addBaimao();
    }
    public void getHeimao()
    {
        jumaoObj.GetComponent<Main_Jumao>().addHeimao();
        SoundManager.Instance.PlayEffect(SoundName.jiazaiwancheng);
    }
    public void getLanmao()
    {
        jumaoObj.GetComponent<Main_Jumao>().addLanmao();
        SoundManager.Instance.PlayEffect(SoundName.jiazaiwancheng);
    }
    public void getHongmao()
    {
        jumaoObj.GetComponent<Main_Jumao>().addHongmao();
        SoundManager.Instance.PlayEffect(SoundName.jiazaiwancheng);
    }
    public void pinglun()
    {
        clickAudio();
    }
    public void clocePinglun()
    {
        clickAudio();
    }
    public void clickAudio()
    {
        SoundManager.Instance.PlayEffect(SoundName.jiazaiwancheng);
    }
    public void openGuanyuwomen()
    {
        // The same guanyuwomen object opens with the guanyuwomen clip and closes with
        // guanyuwomen1. It stays active in both cases, and only the guangyuwomenguanbi object is
        // toggled.
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("guanyuwomen").gameObject.SetActive(true);
        GameObject.Find("guanyuwomen").GetComponent<Animator>().enabled = true;
        GameObject.Find("guanyuwomen").GetComponent<Animator>().Play("guanyuwomen");
        SoundManager.Instance.PlayEffect(SoundName.zhanting);
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("guangyuwomenguanbi").gameObject.SetActive(true);
    }
    public void closeGuanyuwomen()
    {
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("guanyuwomen").gameObject.SetActive(true);
        GameObject.Find("guanyuwomen").GetComponent<Animator>().enabled = true;
        GameObject.Find("guanyuwomen").GetComponent<Animator>().Play("guanyuwomen1");
        SoundManager.Instance.PlayEffect(SoundName.zhanting);
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("guangyuwomenguanbi").gameObject.SetActive(false);
    }
    //升阶
    public void 打开升阶(GameObject mao)
    {
        目标猫 = mao;
        // The target is stored before 遣散所有猫 is called with it, and every later upgrade step reads
        // 目标猫.
        jumaoObj.GetComponent<Main_Jumao>().遣散所有猫(目标猫);

        // Pins the cat at (0, -1.22). 确定进化 and the refund effects use this same point as their end
        // or start.
        mao.GetComponent<MaoMove>().指定位置 = new Vector3(0, -1.22f);
        mao.GetComponent<MaoMove>().指定位置暂停 = true;

        mao.GetComponent<MaoMove>().停止移动(true);
        升阶mask.GetComponent<upstarMask>().开始进入动画(GMObj);
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").Find("升阶").gameObject.SetActive(true);
        GameObject.Find("动画1").GetComponent<Animator>().enabled = true;
        GameObject.Find("动画1").GetComponent<Animator>().Play("升阶背景动画1");
        GameObject.Find("升阶").transform.Find("粒子").gameObject.SetActive(true);
        SoundManager.Instance.PlayEffect(SoundName.jumaoclick);
        GameObject.Find("动画1").transform.Find("背景").gameObject.SetActive(true);
        GameObject.Find("升阶").transform.Find("按钮").transform.Find("选择人物").gameObject.SetActive(true);
        升阶窗口 = true;
        pre动画 = Time.time;
        进入或退出 = true;
        退化中 = false;
        // Starting the lockout here makes a 退出升阶 within the first second do nothing.
        延时关闭 = Time.time;

        // 选择猫(0) clears the choice, sends every portrait back to the origin and shows 底板遮罩 at fill
        // 0 if it is hidden. Because 进入或退出 is true, the fill then grows.
        选择猫(0);

        SoundManager.Instance.PlayEffect(SoundName.逐渐上升2);
    }

    /// <summary>
    /// Returns true during the first second after 延时关闭 was stamped. 退出升阶 and 关闭升阶前景 return early
    /// when it does, so it acts as a one-second lockout.
    /// </summary>
    public bool 是否可以关闭()
    {
        if (Time.time - 延时关闭 < 1)
        {
            return true;
        }
        return false;
    }

    public void 退出升阶()
    {
        // A second exit call does nothing once 升阶窗口 has been cleared.
        if (!升阶窗口)
        {
            return;
        }
        if (是否可以关闭())
        {
            return;
        }

        jumaoObj.GetComponent<Main_Jumao>().开始所有猫移动(true);
        GameObject.Find("动画1").GetComponent<Animator>().enabled = true;
        GameObject.Find("动画1").GetComponent<Animator>().Play("升阶背景动画2");

        SoundManager.Instance.PlayEffect(SoundName.jumaoclick);
        升阶mask.GetComponent<upstarMask>().开始退出动画();
        GameObject.Find("升阶").transform.Find("粒子").gameObject.SetActive(false);
        升阶窗口 = false;
        // pretime arms the teardown in 关闭升阶 one second later, which hides 底板遮罩, 升级动画, 前景, 卡片动画 and
        // the whole 升阶 object.
        pretime = Time.time;

        选择猫(0);


        进入或退出 = false;

        SoundManager.Instance.PlayEffect(SoundName.逐渐上升2);
    }

    public void 打开升阶前景()
    {
        // Nothing happens until a type has been chosen with 选择猫 or 选择人物类型.
        if (选择人物 == 0)
        {
            return;
        }

        退化中 = false;

        GameObject.Find("动画1").GetComponent<Animator>().enabled = true;
        GameObject.Find("动画1").GetComponent<Animator>().Play("升阶背景动画3");

        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("前景").gameObject.SetActive(true);
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").gameObject.SetActive(true);

        GameObject.Find("前景").transform.Find("前景按钮").gameObject.SetActive(true);

        GameObject.Find("前景").GetComponent<Animator>().enabled = true;
        GameObject.Find("前景").GetComponent<Animator>().Play("升阶前景动画1");
        GameObject.Find("前景").GetComponent<CanvasGroup>().alpha = 1;
        GameObject.Find("升阶").transform.Find("按钮").transform.Find("选择人物").gameObject.SetActive(false);
        GameObject.Find("升阶").transform.Find("按钮").transform.Find("前景").gameObject.SetActive(true);

        GameObject.Find("升级动画").GetComponent<Animator>().enabled = true;
        GameObject.Find("升级动画").GetComponent<Animator>().Play("升阶旋转动画1");
        pre动画 = Time.time;

        // 更新升阶信息 runs after 前景 and 升级动画 are activated, because it finds their text and image
        // objects by name.
        更新升阶信息();

        // false makes 关闭升阶 shrink 底板遮罩, and the new 延时关闭 stamp stops 关闭升阶前景 from acting within the
        // same second.
        进入或退出 = false;
        延时关闭 = Time.time;

        进化段音乐 = 0;

        SoundManager.Instance.PlayEffect(SoundName.逐渐上升1);

        目标猫.transform.localPosition = new Vector3(0, -1.22f);
    }
    public void 关闭升阶前景()
    {
        // Ignored during the one-second lockout. Otherwise pre前景 arms 关闭升阶 to call 停止进化 and hide
        // 前景 one second later.
        if (是否可以关闭())
        {
            return;
        }


        GameObject.Find("动画1").GetComponent<Animator>().enabled = true;
        GameObject.Find("动画1").GetComponent<Animator>().Play("升阶背景动画4");

        GameObject.Find("前景").GetComponent<Animator>().enabled = true;
        GameObject.Find("前景").GetComponent<Animator>().Play("升阶前景动画2");
        GameObject.Find("前景").transform.Find("前景按钮").gameObject.SetActive(false);

        GameObject.Find("升阶").transform.Find("按钮").transform.Find("选择人物").gameObject.SetActive(true);
        GameObject.Find("升阶").transform.Find("按钮").transform.Find("前景").gameObject.SetActive(false);

        GameObject.Find("升级动画").GetComponent<Animator>().enabled = true;
        GameObject.Find("升级动画").GetComponent<Animator>().Play("升阶旋转动画2");
        pre动画 = Time.time;
        pre前景 = Time.time;
        延时关闭 = Time.time;

        进入或退出 = true;

        选择猫(0);
        退化中 = false;

        SoundManager.Instance.PlayEffect(SoundName.逐渐上升1);

        进化段音乐 = 0;

        // 判断是否保存食欲，如有则返还
        if (升阶保存数量 != 0)
        {
            // The effect starts at the cat's point and heads to its statePos. Its callback is
            // 消耗效果2, which hands back the whole saved amount at once.
            GameObject g = Instantiate(GameObject.Find("Main").transform.Find("食用效果").gameObject);
            g.SetActive(true);
            g.GetComponent<shiyongxiaoguo>().调用 = 消耗效果2;
            g.GetComponent<shiyongxiaoguo>().mubiao = new Vector3(g.GetComponent<shiyongxiaoguo>().statePos.x, g.GetComponent<shiyongxiaoguo>().statePos.y);
            g.transform.localPosition = new Vector3(0, -1.22f);
        }
    }

    public void 升阶广告开启()
    {
        // 看广告升阶 passes this method as the callback to 奖励窗口写入.
        GameObject.Find("Main Camera").GetComponent<ExampleScript>().ShowAd(false);
        GameObject.Find("Main Camera").GetComponent<ExampleScript>().type = 12;   
    }

    public void 看广告升阶()
    {
        jumaoObj.GetComponent<Main_Jumao>().奖励窗口写入("看广告免除所有费用直接升级！", 升阶广告开启, 41);
        
    }

    /// <summary>
    /// Base cost of the chosen form, lower when the target cat already has that type. Type 1 costs
    /// 1000000 either way, and 0 or any other value costs 0.
    /// </summary>
    public int 获得升级数量()
    {
        switch (选择人物)
        {
            case 1:
                if (目标猫.GetComponent<MaoAward>().type != 选择人物)
                {
                    return 1000000;
                }
                else
                {
                    return 1000000;
                }
            case 2:
                if (目标猫.GetComponent<MaoAward>().type != 选择人物)
                {
                    return 5000000;
                }
                else
                {
                    return 4500000;
                }
            case 3:
                if (目标猫.GetComponent<MaoAward>().type != 选择人物)
                {
                    return 15000000;
                }
                else
                {
                    return 10000000;
                }
            case 4:
                if (目标猫.GetComponent<MaoAward>().type != 选择人物)
                {
                    return 30000000;
                }
                else
                {
                    return 19500000;
                }
            case 5:
                if (目标猫.GetComponent<MaoAward>().type != 选择人物)
                {
                    return 50000000;
                }
                else
                {
                    return 38000000;
                }
            default: return 0;
        }
    }

    /// <summary>
    /// Credit for the target's own type, called by 更新升阶信息 with the type difference, so a difference
    /// of 0 or less gives 0. With s true the values are 5, 8, 10, 15 and 50 million for 1 to 5.
    /// With s false they match the base costs for a different type.
    /// </summary>
    public int 获得升级数量(int type, bool s=false)
    {
        if (type <= 0)
        {
            return 0;
        }
        if (s)
        {

            switch (type)
            {
                case 1: return 5000000;
                case 2: return 8000000;
                case 3: return 10000000;
                case 4: return 15000000;
                case 5: return 50000000;
                default: return 0;
            }
        }
        else
        {

            switch (type)
            {
                case 1: return 1000000;
                case 2: return 5000000;
                case 3: return 15000000;
                case 4: return 30000000;
                case 5: return 50000000;
                default: return 0;
            }
        }
    }
    public void 更新升阶信息()
    {
        int cha = 0;
        // cha is the negative gap when the chosen form is below the target's type, and 0
        // otherwise. Each step down lowers the cost by a further 500000.
        if (选择人物 - 目标猫.GetComponent<MaoAward>().type < 0)
        {
            cha = 选择人物 - 目标猫.GetComponent<MaoAward>().type;
        }

        // Examples: a type 3 target taking form 1 gives 1000000 − 1000000 − 8000000 = −8000000,
        // which hands out food. A type 1 target taking form 3 gives 15000000 + 0 − 0 = 15000000. A
        // type 2 target taking form 2 gives 4500000.
        升阶消耗数量 = 获得升级数量() + cha * 500000 - 获得升级数量(目标猫.GetComponent<MaoAward>().type - 选择人物, true);

        // A target with a nonzero 拟态 costs 100000000 in every case. Its small portrait then uses
        // 大猫圆形, and it gets the second set of name labels.
        if (目标猫.GetComponent<MaoMove>().拟态 != 0)
        {
            升阶消耗数量 = 100000000;
        }

        GameObject.Find("前景").transform.Find("选择").transform.Find("数量").GetComponent<Text>().text = 升阶消耗数量.ToString();

        // The portrait arrays are indexed by type − 1, so a type outside 1 to 5 throws here. The
        // switches below then leave the label text as it was.
        GameObject.Find("小猫与大猫").transform.Find("大猫").transform.Find("猫").GetComponent<Image>().sprite = 大猫圆形[选择人物 - 1];

        if (目标猫.GetComponent<MaoMove>().拟态 != 0)
        {
            GameObject.Find("小猫与大猫").transform.Find("小猫").transform.Find("猫").GetComponent<Image>().sprite = 大猫圆形[目标猫.GetComponent<MaoAward>().type - 1];
            switch (目标猫.GetComponent<MaoAward>().type)
            {
                case 1:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("小猫").GetComponent<Text>().text = "伊糸儿";
                    break;
                case 2:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("小猫").GetComponent<Text>().text = "空娅";
                    break;
                case 3:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("小猫").GetComponent<Text>().text = "娜莎";
                    break;
                case 4:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("小猫").GetComponent<Text>().text = "萝莉";
                    break;
                case 5:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("小猫").GetComponent<Text>().text = "贝丝特";
                    break;
            }
            switch (选择人物)
            {
                case 1:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("大猫").GetComponent<Text>().text = "伊糸儿";
                    GameObject.Find("前景").transform.Find("选择").transform.Find("属性").GetComponent<Text>().text = "秩序";
                    break;
                case 2:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("大猫").GetComponent<Text>().text = "空娅";
                    GameObject.Find("前景").transform.Find("选择").transform.Find("属性").GetComponent<Text>().text = "混沌";
                    break;
                case 3:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("大猫").GetComponent<Text>().text = "娜莎";
                    GameObject.Find("前景").transform.Find("选择").transform.Find("属性").GetComponent<Text>().text = "乐观";
                    break;
                case 4:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("大猫").GetComponent<Text>().text = "萝莉";
                    GameObject.Find("前景").transform.Find("选择").transform.Find("属性").GetComponent<Text>().text = "真理";
                    break;
                case 5:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("大猫").GetComponent<Text>().text = "贝丝特";
                    GameObject.Find("前景").transform.Find("选择").transform.Find("属性").GetComponent<Text>().text = "未知";
                    break;
            }
        }
        else
        {
            GameObject.Find("小猫与大猫").transform.Find("小猫").transform.Find("猫").GetComponent<Image>().sprite = 小猫圆形[目标猫.GetComponent<MaoAward>().type - 1];
            switch (目标猫.GetComponent<MaoAward>().type)
            {
                case 1:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("小猫").GetComponent<Text>().text = "白猫";
                    break;
                case 2:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("小猫").GetComponent<Text>().text = "黑猫";
                    break;
                case 3:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("小猫").GetComponent<Text>().text = "蓝猫";
                    break;
                case 4:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("小猫").GetComponent<Text>().text = "红猫";
                    break;
                case 5:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("小猫").GetComponent<Text>().text = "黄猫";
                    break;
            }
            switch (选择人物)
            {
                case 1:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("大猫").GetComponent<Text>().text = "伊糸儿";
                    GameObject.Find("前景").transform.Find("选择").transform.Find("属性").GetComponent<Text>().text = "秩序";
                    break;
                case 2:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("大猫").GetComponent<Text>().text = "空娅";
                    GameObject.Find("前景").transform.Find("选择").transform.Find("属性").GetComponent<Text>().text = "混沌";
                    break;
                case 3:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("大猫").GetComponent<Text>().text = "娜莎";
                    GameObject.Find("前景").transform.Find("选择").transform.Find("属性").GetComponent<Text>().text = "乐观";
                    break;
                case 4:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("大猫").GetComponent<Text>().text = "萝莉";
                    GameObject.Find("前景").transform.Find("选择").transform.Find("属性").GetComponent<Text>().text = "真理";
                    break;
                case 5:
                    GameObject.Find("前景").transform.Find("选择").transform.Find("大猫").GetComponent<Text>().text = "贝丝特";
                    GameObject.Find("前景").transform.Find("选择").transform.Find("属性").GetComponent<Text>().text = "未知";
                    break;
            }
        }
    }

    public void 消耗效果()
    {
        if (选择人物 == 0)
        {
            return;
        }

        // For example, a cost of 1000000 in form 1 gives 16666 a step. The amount is taken from
        // the absolute cost so that a refund and a charge move 升阶保存数量 by the same step.
        int 消耗 = Mathf.Abs(升阶消耗数量) / (选择人物 * 60);

        // When the next step would pass the total, only the remainder moves and 升阶保存数量 is set to
        // the total. For example, a cost of 1000000 in form 1 reaches 999960 after 60 steps, and
        // the 61st step moves only 40. A positive cost takes food with reduceFood, and a negative
        // cost hands it out with addFood.
        if (升阶保存数量 + 消耗 > Mathf.Abs(升阶消耗数量))
        {
            if (升阶消耗数量 < 0)
            {
                jumaoObj.GetComponent<MaoMoudle>().addFood(Mathf.Abs(升阶消耗数量) - 升阶保存数量);
            }
            else
            {
                jumaoObj.GetComponent<MaoMoudle>().reduceFood(升阶消耗数量 - 升阶保存数量);
            }
            升阶保存数量 = Mathf.Abs(升阶消耗数量);
        }
        else
        {
            升阶保存数量 += 消耗;
            if (升阶消耗数量 < 0)
            {
                jumaoObj.GetComponent<MaoMoudle>().addFood(消耗);
            }
            else
            {
                jumaoObj.GetComponent<MaoMoudle>().reduceFood(消耗);
            }
        }

        // The sound plays only after Time.time has passed maobuttonbgm. All three 消耗效果 methods
        // share this 0.12 s throttle.
        if (Time.time - maobuttonbgm > 0)
        {
            SoundManager.Instance.PlayEffect(SoundName.shiyong);
            maobuttonbgm = Time.time + 0.12f;
        }
    }

    public void 消耗效果1()
    {
        if (选择人物 == 0)
        {
            return;
        }


        // The reverse step is 3.4 times the forward step, matching the 3.4 factor of the drain in
        // 关闭升阶. The integer division runs before the float multiply: 1000000 / 60 = 16666, times
        // 3.4 gives 56664.4, which truncates to 56664.
        int 消耗 = (int)(Mathf.Abs(升阶消耗数量) / (选择人物 * 60) * 3.4f);


        // Undoes 消耗效果 with the signs swapped: a positive cost gives food back, and a negative cost
        // takes the handed-out food back. It stops at zero, so the last step moves only what is
        // left of 升阶保存数量.
        if (升阶保存数量 - 消耗 <= 0)
        {
            if (升阶消耗数量 < 0)
            {
                jumaoObj.GetComponent<MaoMoudle>().reduceFood(升阶保存数量);
            }
            else
            {
                jumaoObj.GetComponent<MaoMoudle>().addFood(升阶保存数量);
            }
            升阶保存数量 = 0;
        }
        else
        {
            if (升阶消耗数量 < 0)
            {
                jumaoObj.GetComponent<MaoMoudle>().reduceFood(消耗);
            }
            else
            {
                jumaoObj.GetComponent<MaoMoudle>().addFood(消耗);
            }
            升阶保存数量 -= 消耗;
        }

        if (Time.time - maobuttonbgm > 0)
        {
            SoundManager.Instance.PlayEffect(SoundName.shiyong);
            maobuttonbgm = Time.time + 0.12f;
        }
    }

    public void 消耗效果2()
    {
        // Returns everything saved in one call, using the same sign rule as 消耗效果1. Unlike the
        // other two methods, it does not check 选择人物.
        if (升阶消耗数量 < 0)
        {
            jumaoObj.GetComponent<MaoMoudle>().reduceFood(升阶保存数量);
        }
        else
        {
            jumaoObj.GetComponent<MaoMoudle>().addFood(升阶保存数量);
        }
        升阶保存数量 = 0;



        if (Time.time - maobuttonbgm > 0)
        {
            SoundManager.Instance.PlayEffect(SoundName.shiyong);
            maobuttonbgm = Time.time + 0.12f;
        }
    }

    public void 确定进化()
    {
        // Any call cancels a drain in progress and continues forward from the current 进化点数.
        if (退化中)
        {
            退化中 = false;
        }
        // Completion is checked before anything is charged, so the call after progress passes 选择人物
        // finishes the upgrade without spending food.
        if (进化点数 > 选择人物)
        {
            完成进化();
            return;
        }

        // Only a cost above 0 needs resources, and ziyuan must cover one step: a 4500000 cost in
        // form 2 needs 37500. A negative cost skips this check.
        if (jumaoObj.GetComponent<Main_Jumao>().mZhi.ziyuan < Mathf.Abs(升阶消耗数量) / (选择人物 * 60) && 升阶消耗数量 > 0)
        {
            jumaoObj.GetComponent<Main_Jumao>().xieRuTishi("资源不足");
            SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
            return;
        }

        // Each call spawns a copy of 食用效果 that flies from its statePos to the cat. Its callback
        // 消耗效果 moves one step of food.
        GameObject g = Instantiate(GameObject.Find("Main").transform.Find("食用效果").gameObject);
         g.SetActive(true);
         g.GetComponent<shiyongxiaoguo>().调用 = 消耗效果;
         g.GetComponent<shiyongxiaoguo>().mubiao = new Vector3(0, -1.22f);
         g.transform.localPosition = new Vector3(g.GetComponent<shiyongxiaoguo>().statePos.x, g.GetComponent<shiyongxiaoguo>().statePos.y);

        // Bars 1 to 5 fill in turn. The bar matching the whole part of 进化点数 shows the fractional
        // part, and lower bars are forced full. The current bar is also set full when one more
        // step would pass 选择人物. The branches stop at bar 选择人物, so higher bars stay empty.
        进化点数 += 0.0166666f;
        if (进化点数 < 1)
        {
            GameObject.Find("升级动画").transform.Find("1").GetComponent<Image>().fillAmount = 进化点数;
            if (进化点数 + 0.0166666f > 选择人物)
            {
                GameObject.Find("升级动画").transform.Find("1").GetComponent<Image>().fillAmount = 1;
            }
            进化段音乐 = 1;
            进化一段();
        }
        else if (进化点数 > 1 && 进化点数 < 2 && 选择人物 >= 2)
        {
            GameObject.Find("升级动画").transform.Find("2").GetComponent<Image>().fillAmount = 进化点数 - 1;
            if (GameObject.Find("升级动画").transform.Find("1").GetComponent<Image>().fillAmount < 1&& 进化点数 > 1)
            {
                GameObject.Find("升级动画").transform.Find("1").GetComponent<Image>().fillAmount = 1;
            }
            if (进化点数 + 0.0166666f > 选择人物)
            {
                GameObject.Find("升级动画").transform.Find("2").GetComponent<Image>().fillAmount = 1;
            }
            进化段音乐 = 2;
            进化一段();
        }
        else if (进化点数 > 2 && 进化点数 < 3 && 选择人物 >= 3)
        {
            GameObject.Find("升级动画").transform.Find("3").GetComponent<Image>().fillAmount = 进化点数 - 2;
            if (GameObject.Find("升级动画").transform.Find("2").GetComponent<Image>().fillAmount < 1)
            {
                GameObject.Find("升级动画").transform.Find("2").GetComponent<Image>().fillAmount = 1;
            }
            if (进化点数 + 0.0166666f > 选择人物)
            {
                GameObject.Find("升级动画").transform.Find("3").GetComponent<Image>().fillAmount = 1;
            }
            进化段音乐 = 3;
            进化一段();
        }
        else if (进化点数 > 3 && 进化点数 < 4 && 选择人物 >= 4)
        {
            GameObject.Find("升级动画").transform.Find("4").GetComponent<Image>().fillAmount = 进化点数 - 3;
            if (GameObject.Find("升级动画").transform.Find("3").GetComponent<Image>().fillAmount < 1)
            {
                GameObject.Find("升级动画").transform.Find("3").GetComponent<Image>().fillAmount = 1;
            }
            if (进化点数 + 0.0166666f > 选择人物)
            {
                GameObject.Find("升级动画").transform.Find("4").GetComponent<Image>().fillAmount = 1;
            }
            进化段音乐 = 4;
            进化一段();
        }
        else if (进化点数 > 4 && 进化点数 < 5 && 选择人物 >= 5)
        {
            GameObject.Find("升级动画").transform.Find("5").GetComponent<Image>().fillAmount = 进化点数 - 4;
            if (GameObject.Find("升级动画").transform.Find("4").GetComponent<Image>().fillAmount < 1)
            {
                GameObject.Find("升级动画").transform.Find("4").GetComponent<Image>().fillAmount = 1;
            }
            if (进化点数 + 0.0166666f > 选择人物)
            {
                GameObject.Find("升级动画").transform.Find("5").GetComponent<Image>().fillAmount = 1;
            }
            进化段音乐 = 5;
            进化一段();
        }

        // Each call moves the two portraits toward each other by 250 / (选择人物 × 60), about 2.08
        // units in form 2, until 大猫 reaches -250 and 小猫 reaches 250. During a drain, 关闭升阶 moves
        // them back 3.4 times faster.
        if (GameObject.Find("小猫与大猫").transform.Find("大猫").transform.localPosition.x > -250)
        {
            GameObject.Find("小猫与大猫").transform.Find("大猫").transform.localPosition = new Vector3(GameObject.Find("小猫与大猫").transform.Find("大猫").transform.localPosition.x - 250f / (选择人物 * 60f), GameObject.Find("小猫与大猫").transform.Find("大猫").transform.localPosition.y);
        }
        if (GameObject.Find("小猫与大猫").transform.Find("小猫").transform.localPosition.x < 250)
        {
            GameObject.Find("小猫与大猫").transform.Find("小猫").transform.localPosition = new Vector3(GameObject.Find("小猫与大猫").transform.Find("小猫").transform.localPosition.x + 250f / (选择人物 * 60f), GameObject.Find("小猫与大猫").transform.Find("小猫").transform.localPosition.y);
        }
    }

    public void 暂停进化()
    {
        // Only starts the drain. The bars keep their fill until 关闭升阶 lowers them step by step.
        退化中 = true;
    }

    public void 停止进化()
    {
        // Starts the drain and empties all five bars at once. 进化点数 and 升阶保存数量 still run down step
        // by step in 关闭升阶.
        退化中 = true;
        GameObject.Find("升级动画").transform.Find("5").GetComponent<Image>().fillAmount = 0;
        GameObject.Find("升级动画").transform.Find("3").GetComponent<Image>().fillAmount = 0;
        GameObject.Find("升级动画").transform.Find("4").GetComponent<Image>().fillAmount = 0;
        GameObject.Find("升级动画").transform.Find("2").GetComponent<Image>().fillAmount = 0;
        GameObject.Find("升级动画").transform.Find("1").GetComponent<Image>().fillAmount = 0;
    }

    public void 完成进化()
    {
        // Setting 升阶保存数量 to 0 keeps the food already spent, so a later drain or refund has nothing
        // to return.
        升阶保存数量 = 0;
        进化点数 = 0;
        GameObject.Find("升阶").transform.Find("按钮").transform.Find("前景").transform.Find("确定进化").gameObject.GetComponent<deepButtonUpstar>().isDown = false;
        GameObject.Find("升阶").transform.Find("按钮").transform.Find("前景").transform.Find("确定进化").gameObject.GetComponent<deepButtonUpstar>().isStart = false;
        GameObject.Find("前景").GetComponent<Animator>().enabled = true;
        GameObject.Find("升阶").transform.Find("按钮").transform.Find("前景").gameObject.SetActive(false);
        GameObject.Find("前景").GetComponent<Animator>().Play("升阶前景动画3");
        GameObject.Find("升级动画").GetComponent<Animator>().enabled = true;
        GameObject.Find("升级动画").GetComponent<Animator>().Play("升阶旋转动画3");

        GameObject.Find("升阶").transform.Find("粒子").gameObject.SetActive(false);
        GameObject.Find("升阶").transform.Find("卡片动画").gameObject.SetActive(true);

        GameObject.Find("卡片动画").GetComponent<Animator>().enabled = true;
        GameObject.Find("卡片动画").GetComponent<Animator>().Play("卡片动画1");
        GameObject.Find("卡片动画").transform.Find("卡片").GetComponent<Image>().sprite = 大猫卡片[选择人物 - 1];
        GameObject.Find("升阶").transform.Find("按钮").transform.Find("前景").gameObject.SetActive(false);

        升阶mask.GetComponent<upstarMask>().开始退出动画();

        GameObject.Find("前景").transform.Find("前景按钮").gameObject.SetActive(false);
        GameObject.Find("动画1").transform.Find("背景").gameObject.SetActive(false);

        GameObject.Find("卡片动画").transform.Find("Button").gameObject.SetActive(true);

        // The object that upstarMao returns gets 拟态 1, so upgrading that object later costs
        // 100000000 in 更新升阶信息.
        jumaoObj.GetComponent<Main_Jumao>().upstarMao(选择人物, 目标猫).GetComponent<MaoMove>().拟态 = 1;

        GameObject.Find("升级动画").transform.Find("1").GetComponent<Image>().fillAmount = 0;
        GameObject.Find("升级动画").transform.Find("2").GetComponent<Image>().fillAmount = 0;
        GameObject.Find("升级动画").transform.Find("3").GetComponent<Image>().fillAmount = 0;
        GameObject.Find("升级动画").transform.Find("4").GetComponent<Image>().fillAmount = 0;
        GameObject.Find("升级动画").transform.Find("5").GetComponent<Image>().fillAmount = 0;

        SoundManager.Instance.PlayEffect(SoundName.咻一声);
    }

    public void 进化退出()
    {
        // Closes the window after 完成进化. pretime arms the one-second teardown in 关闭升阶, and clearing
        // 升阶窗口 stops the portrait moves.
        GameObject.Find("前景").GetComponent<Animator>().enabled = false;
        jumaoObj.GetComponent<Main_Jumao>().开始所有猫移动(true);
        pretime = Time.time;
        GameObject.Find("卡片动画").GetComponent<Animator>().enabled = true;
        GameObject.Find("卡片动画").GetComponent<Animator>().Play("卡片动画2");
        GameObject.Find("卡片动画").transform.Find("Button").gameObject.SetActive(false);
        升阶窗口 = false;
        SoundManager.Instance.PlayEffect(SoundName.铃铃铛铛);
    }

    public void 选择人物类型(int type)
    {
        // Sets the choice without moving portraits or changing colour. 选择猫 does both of those and
        // calls this.
        选择人物 = type;

    }

    public void 关闭升阶()
    {

        // After 关闭升阶前景, this fires once. It calls 停止进化, which starts the drain, and hides 前景.
        if (pre前景 > 0 && Time.time - pre前景 > 1)
        {
            停止进化();
            pre前景 = -100;
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("前景").gameObject.SetActive(false);
        }


        // Final teardown after 退出升阶 or 进化退出. It hides everything the window showed and sets 开启底板
        // to false, which stops the fill animation below.
        if (pretime > 0 && Time.time - pretime > 1)
        {
            底板遮罩.gameObject.SetActive(false);
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").gameObject.SetActive(false);
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("前景").gameObject.SetActive(false);
            开启底板 = false;
            pretime = -100;
            GameObject.Find("升阶").transform.Find("卡片动画").gameObject.SetActive(false);
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").gameObject.SetActive(false);
        }

        // GameObject.Find returns null for inactive objects, so these lookups can fail after the
        // panels are hidden. The timer is disarmed first, and the catch lets the rest still run.
        if (pre动画 > 0 && Time.time - pre动画 > 1)
        {
            pre动画 = -100;
            try
            {
                if (GameObject.Find("升级动画") != null)
                {
                    GameObject.Find("升级动画").GetComponent<Animator>().enabled = false;
                }
                GameObject.Find("动画1").GetComponent<Animator>().enabled = false;
            }
            catch
            {

            }
            

        }

        // The fill changes by 0.05 per fixed step, so going from empty to full, or back, takes
        // about 20 steps.
        if (开启底板)
        {
            if (进入或退出)
            {
                if (底板遮罩.GetComponent<Image>().fillAmount < 1.0f)
                {
                    底板遮罩.GetComponent<Image>().fillAmount += 0.05f;
                }
            }
            else
            {
                if (底板遮罩.GetComponent<Image>().fillAmount > 0.0f)
                {
                    底板遮罩.GetComponent<Image>().fillAmount -= 0.05f;
                }
            }
        }

        // Drain: each fixed step lowers 进化点数 by 0.05666666, about 3.4 forward steps. It also
        // spawns an effect whose callback 消耗效果1 returns food, and moves the portraits back.
        if (退化中)
        {
            if (进化点数 > 0)
            {
                进化点数 -= 0.05666666f;
            }
 
            if (选择人物 != 0)
            {
                GameObject g = Instantiate(GameObject.Find("Main").transform.Find("食用效果").gameObject);
                g.SetActive(true);
                g.GetComponent<shiyongxiaoguo>().调用 = 消耗效果1;
                g.GetComponent<shiyongxiaoguo>().mubiao = new Vector3(g.GetComponent<shiyongxiaoguo>().statePos.x, g.GetComponent<shiyongxiaoguo>().statePos.y);
                g.transform.localPosition = new Vector3(0, -1.22f);
            }

            // The portrait lookups run through the whole hierarchy path, and the catch lets the
            // bar drain below run even if one of them fails.
            try
            {
                if (选择人物 != 0)
                {
                    if (GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("小猫与大猫").transform.Find("大猫").transform.localPosition.x < 0)
                    {
                        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("小猫与大猫").transform.Find("大猫").transform.localPosition = new Vector3(GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("小猫与大猫").transform.Find("大猫").transform.localPosition.x + 250f / (选择人物 * 60f) * 3.4f, GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("小猫与大猫").transform.Find("大猫").transform.localPosition.y);
                    }
                    if (GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("小猫与大猫").transform.Find("小猫").transform.localPosition.x > 0)
                    {
                        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("小猫与大猫").transform.Find("小猫").transform.localPosition = new Vector3(GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("小猫与大猫").transform.Find("小猫").transform.localPosition.x - 250f / (选择人物 * 60f) * 3.4f, GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("小猫与大猫").transform.Find("小猫").transform.localPosition.y);
                    }
                }
            }
            catch
            {

            }

            // Only the highest bar that is not empty is lowered on each step, so the bars empty
            // from 5 down to 1.
            if (GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("5").GetComponent<Image>().fillAmount > 0)
            {
                GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("5").GetComponent<Image>().fillAmount -= 0.05666666f;
            }
            else if (GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("4").GetComponent<Image>().fillAmount > 0)
            {
                GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("4").GetComponent<Image>().fillAmount -= 0.05666666f;
            }
            else if (GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("3").GetComponent<Image>().fillAmount > 0)
            {
                GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("3").GetComponent<Image>().fillAmount -= 0.05666666f;
            }
            else if (GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("2").GetComponent<Image>().fillAmount > 0)
            {
                GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("2").GetComponent<Image>().fillAmount -= 0.05666666f;
            }
            else if (GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("1").GetComponent<Image>().fillAmount > 0)
            {
                GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("1").GetComponent<Image>().fillAmount -= 0.05666666f;
            }

            // The drain ends only when progress, bar 1 and the saved food are all at zero. Until
            // then, each step with a nonzero 选择人物 spawns another return effect.
            if (进化点数 < 0.000001f&& GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("升阶").transform.Find("升级动画").transform.Find("1").GetComponent<Image>().fillAmount < 0.00001f && 升阶保存数量 <= 0)
            {
                退化中 = false;
            }
        }

    }

    public void 进化一段()
    {
        // Only records a changed bar index; nothing else in this class reads 进化段音乐1.
        if (进化段音乐 != 进化段音乐1)
        {

            进化段音乐1 = 进化段音乐;
        }
    }

    public  void 移动到目标点()
    {
        
        for (int i = 0; i < 5; i++)
        {
            if (Mathf.Abs(人物[i].transform.localPosition.x - 目标点[i].x) > 0.02f || Mathf.Abs(人物[i].transform.localPosition.y) - 目标点[i].y > 0.02f)
            {
                // Moves each portrait toward its target at 1000 units per second of step time. 选择猫
                // leaves every portrait except the chosen one aimed at the origin.
                人物[i].transform.localPosition = Vector3.MoveTowards(人物[i].transform.localPosition, 目标点[i], Time.deltaTime * 1000);    //向目标点匀速移动
            }
        }
    }
    public void 选择猫(int type)
    {
        SoundManager.Instance.PlayEffect(SoundName.划过);
        // Only the chosen portrait gets a nonzero target and its colour. Type 0, or any value
        // outside 1 to 5, sends all five to the origin and leaves the particle colour unchanged.
        选择人物类型(type);
        if (!底板遮罩.gameObject.activeInHierarchy)
        {
            // Showing 底板遮罩 from fill 0 and setting 开启底板 starts the fill animation in 关闭升阶.
            底板遮罩.gameObject.SetActive(true);
            开启底板 = true;
            底板遮罩.GetComponent<Image>().fillAmount = 0;
        }

        if (type == 1)
        {
            目标点[0].x = 0;
            目标点[0].y = -340;
            更改粒子颜色(白猫);
        }
        else
        {
            目标点[0].x = 0;
            目标点[0].y = 0;
        }
        if (type == 2)
        {
            目标点[1].x = -309;
            目标点[1].y = 190;
            更改粒子颜色(黑猫);
        }
        else
        {
            目标点[1].x = 0;
            目标点[1].y = 0;
        }
        if (type == 3)
        {
            目标点[2].x = 293;
            目标点[2].y = 200;
            更改粒子颜色(蓝猫);
        }
        else
        {
            目标点[2].x = 0;
            目标点[2].y = 0;
        }
        if (type == 4)
        {
            目标点[3].x = -327;
            目标点[3].y = -148;
            更改粒子颜色(红猫);
        }
        else
        {
            目标点[3].x = 0;
            目标点[3].y = 0;
        }
        if (type == 5)
        {
            目标点[4].x = 327;
            目标点[4].y = -186;
            更改粒子颜色(黄猫);
        }
        else
        {
            目标点[4].x = 0;
            目标点[4].y = 0;
        }
    }
    public void 更改粒子颜色(Color c)
    {
        ParticleSystem ps = GameObject.Find("升阶").transform.Find("粒子").transform.Find("Particle System").GetComponent<ParticleSystem>();
        var mainModule = ps.main;
        // ps.main returns a module struct that writes through to the particle system, so setting
        // startColor on this local copy takes effect without assigning it back.
        mainModule.startColor = new Color(c.r, c.g, c.b, c.a);
    }

}
