/*
 * Runs the start screen: an intro loading animation, the toggle between animated and still
 * artwork, and the switch into the main game. Start sets 场景 to 1 and 开始 to true, so the first
 * FixedUpdate plays the intro; startGames later sets 场景 to 2 and 开始 again, so FixedUpdate replays
 * the loading step for the main game. In both cases FixedUpdate mutes sound, waits 3.5 s on
 * pretime, then restores the saved volume and starts the next content. startGames also arms
 * isClose, which fades the start UI and its music each step and hides the screen's objects after
 * 3.5 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class startGame : MonoBehaviour
{

    /// <summary>
    /// bejing1, button1, chibang11, chibang22 and zi1 are overwritten in Start from the GameObject
    /// fields next to them; startimage has no such lookup and must be set in the Inspector before
    /// the fade runs.
    /// </summary>
    public GameObject beijing;
    public Image bejing1;
    public GameObject button;
    public Image button1;
    public GameObject chibang1;
    public Image chibang11;
    public GameObject chibang2;
    public Image chibang22;
    public GameObject zi;
    public Text zi1;
    public SpriteRenderer startimage;

    public GameObject 插图1;
    public Vector3 光照2;
    public bool 动态;
    /// <summary>
    /// Holds the Time.time of the last accepted toggle; when left at 0, no toggle is accepted in
    /// the first 5 seconds of play.
    /// </summary>
    public float 动态切换停止时间;//5秒后才可以切换
    public Sprite[] 加载插图;
    public int 场景;//1表示在开始界面游戏，2表示从主游戏回来
    public bool 开始;
    private float 保存音量 = 0;
    /// <summary>
    /// Start time of the 3.5 s loading wait; -100 marks the wait as finished.
    /// </summary>
    private float pretime = 0;

    private AudioClip 保留音乐;
    // Start is called before the first frame update
    void Start()
    {
        isClose = false;
        bejing1 = beijing.GetComponent<Image>();
        button1 = button.GetComponent<Image>();
        chibang11 = chibang1.GetComponent<Image>();
        chibang22 = chibang2.GetComponent<Image>();
        zi1 = zi.GetComponent<Text>();
        光照2 = new Vector3(659f, 1327f, 0f);
        动态 = true;
        场景 = 1;
        开始 = true;
    }

    // Update is called once per frame
    void Update()
    {

        

    }

    void FixedUpdate()
    {
        if (开始)
        {
            if (场景 == 1)
            {
                打开加载插图(false);
                GameObject.Find("加载动画").GetComponent<Animator>().enabled = true;
                GameObject.Find("加载动画").GetComponent<Animator>().Play("加载界面1");
                // The intro saves this object's volume and mutes it, so the screen's music stays
                // silent during the loading animation.
                保存音量 = gameObject.GetComponent<AudioSource>().volume;
                gameObject.GetComponent<AudioSource>().volume = 0;
            }
            else
            {
                // Entering the main game: the SoundManager music and effect sources, this object's
                // sound and the meows (GameMain.setMusicValue) are set to 0, and the loading sound
                // plays.
                GameObject.Find("加载动画").GetComponent<Animator>().enabled = true;
                GameObject.Find("加载动画").GetComponent<Animator>().Play("加载界面2");
                打开加载插图(true);
                // Only the music source's volume is saved, and the restore step later gives that
                // one value to the music source, the effect source and GameMain.
                保存音量 = SoundManager.Instance.m_ASBGM.volume;
                SoundManager.Instance.m_ASBGM.volume = 0;
                SoundManager.Instance.m_ASEffect.volume = 0;
                gameObject.GetComponent<AudioSource>().volume = 0;
                SoundManager.Instance.PlayEffect(SoundName.jiazai, 1);
                GameObject.Find("Main Camera").transform.Find("Main_t").transform.Find("bg_map").GetComponent<GameMain>().setMusicValue(0);
            }
            开始 = false;
            pretime = Time.time;
        }
        // Example: pretime set at 10.0 fires this once Time.time passes 13.5; it then sets pretime
        // to -100, which fails the >= -1 test, so the block stays off until 开始 sets pretime again.
        if(Time.time-pretime>3.5f && pretime >= -1)
        {
            if (场景 == 1)
            {
                // The music starts only now, after the 3.5 s wait, at the volume saved when the
                // intro began.
                gameObject.GetComponent<AudioSource>().Play();
                gameObject.GetComponent<AudioSource>().volume = 保存音量;
                GameObject.Find("start").transform.Find("插图").GetComponent<Animator>().enabled = true;
                GameObject.Find("start").transform.Find("插图").GetComponent<Animator>().Play("人物落地");
            }
            else
            {
                SoundManager.Instance.m_ASBGM.volume = 保存音量;
                SoundManager.Instance.m_ASBGM.Play();
                SoundManager.Instance.m_ASEffect.volume = 保存音量;
                SoundManager.Instance.m_ASEffect.Play();
                GameObject.Find("Main Camera").transform.Find("Main_t").transform.Find("bg_map").GetComponent<GameMain>().setMusicValue(保存音量);
            }
            pretime = -100f;
            GameObject.Find("Canvass").transform.Find("加载动画").GetComponent<Animator>().enabled = true;
            GameObject.Find("Canvass").transform.Find("加载动画").GetComponent<Animator>().Play("加载界面");
        }
        // While the teardown is armed, the start screen and its music fade a step each call.
        if (isClose) startCloseStartWindow();
        // closeTime is set by startGames; 3.5 s later every part of the start screen is switched
        // off and isClose is cleared, which also stops the per-step fade.
        if (isClose && (Time.time - closeTime)>=3.5)
        {
            //开始、动态、加载动画、biaoti、插图(动静态一起搞)、其他,关闭
            GameObject.Find("开始").gameObject.SetActive(false);
            GameObject.Find("动态").gameObject.SetActive(false);
            GameObject.Find("Canvass").transform.Find("加载动画").gameObject.SetActive(false);
            isClose = false;
            GameObject.Find("Canvass").transform.Find("biaoti").gameObject.SetActive(false);
            GameObject.Find("start").transform.Find("插图").gameObject.SetActive(false);
            GameObject.Find("start").transform.Find("静态插图").gameObject.SetActive(false);
            GameObject.Find("其他").gameObject.SetActive(false);
            GameObject.Find("Canvass").transform.Find("zhuyao").gameObject.SetActive(false);

            gameObject.GetComponent<AudioSource>().volume -= 1;//关闭主界面UI后关闭背景声音

        }
    }

    /// <summary>
    /// Shows the loading panel and picks its picture and tip. The intro (场景 1) always uses 加载插图[5];
    /// the main-game load tints the picture grey at 168/255 (about 0.66) and draws one of 加载插图[0]
    /// to [4] and one of eleven tips, so the array needs at least six sprites. 提示 only decides
    /// whether the tip panel 其他 is shown.
    /// </summary>
    public void 打开加载插图(bool 提示)
    {
        // The panel is reached through Canvass with transform.Find, which also finds inactive
        // children; the GameObject.Find calls that follow only see it once it is active.
        GameObject.Find("Canvass").transform.Find("加载动画").gameObject.SetActive(true);
        if (场景 == 1)
        {
            Color newCol = new Color(255f, 255f, 255f);
            GameObject.Find("加载动画").transform.Find("Image").GetComponent<Image>().GetComponent<Image>().color = newCol;
            GameObject.Find("加载动画").transform.Find("Image").GetComponent<Image>().sprite = 加载插图[5];
        }
        else
        {
            Color newCol = new Color(168f / 255f, 168f / 255f, 168f / 255f);
            GameObject.Find("加载动画").transform.Find("Image").GetComponent<Image>().GetComponent<Image>().color = newCol;
            // Random.Range with int arguments excludes the upper bound, so this yields 0 to 4 and
            // the tip switch yields 0 to 10.
            switch (Random.Range(0, 5))
            {
                case 0:GameObject.Find("加载动画").transform.Find("Image").GetComponent<Image>().sprite = 加载插图[0];break;
                case 1:GameObject.Find("加载动画").transform.Find("Image").GetComponent<Image>().sprite = 加载插图[1];break;
                case 2:GameObject.Find("加载动画").transform.Find("Image").GetComponent<Image>().sprite = 加载插图[2];break;
                case 3:GameObject.Find("加载动画").transform.Find("Image").GetComponent<Image>().sprite = 加载插图[3];break;
                case 4:GameObject.Find("加载动画").transform.Find("Image").GetComponent<Image>().sprite = 加载插图[4];break;
            }
            switch (Random.Range(0, 11))
            {
                // Cases 0 and 6 hold the same tip, so that tip is shown twice as often as each
                // other one.
                case 0: GameObject.Find("加载动画").transform.Find("其他").transform.Find("Text").GetComponent<Text>().text = "双击满星的猫咪,进入进化界面, 消耗一些资源可以进化成猫娘哦~"; break;
                case 1: GameObject.Find("加载动画").transform.Find("其他").transform.Find("Text").GetComponent<Text>().text = "需要多次点击的地方, 都可以长按哦~"; break;
                case 2: GameObject.Find("加载动画").transform.Find("其他").transform.Find("Text").GetComponent<Text>().text = "没有关闭按钮哦, 任何面板都可以点击空白处关闭~"; break;
                case 3: GameObject.Find("加载动画").transform.Find("其他").transform.Find("Text").GetComponent<Text>().text = "多升级小猫咪和橘猫哟, 可以增加获取资源的倍数~"; break;
                case 4: GameObject.Find("加载动画").transform.Find("其他").transform.Find("Text").GetComponent<Text>().text = "在左上角的草堆或右上角的路旁, 会有猫咪们带回家物品哟~"; break;
                case 5: GameObject.Find("加载动画").transform.Find("其他").transform.Find("Text").GetComponent<Text>().text = "离线时间每超过一段时间, 会有大量物品被猫咪们带回家哦~, 铲屎官来的时候请尽快带走哟, 不然就会被猫咪们吃掉"; break;
                case 6: GameObject.Find("加载动画").transform.Find("其他").transform.Find("Text").GetComponent<Text>().text = "双击满星的猫咪,进入进化界面, 消耗一些资源可以进化成猫娘哦~"; break;
                case 7: GameObject.Find("加载动画").transform.Find("其他").transform.Find("Text").GetComponent<Text>().text = "橘猫可以进化成3种形态哦~"; break;
                case 8: GameObject.Find("加载动画").transform.Find("其他").transform.Find("Text").GetComponent<Text>().text = "进化后的猫咪也可以再次进化, 不过会增加消耗哦~"; break;
                case 9: GameObject.Find("加载动画").transform.Find("其他").transform.Find("Text").GetComponent<Text>().text = "天数可以增加资源获取的倍数, 同时在毛线球游戏里, 会增加目标资源数量哦~"; break;
                case 10: GameObject.Find("加载动画").transform.Find("其他").transform.Find("Text").GetComponent<Text>().text = "毛线球小游戏可以在设置界面里点击PK进行60秒的双人PK哟, 获取的资源也是普通模式的N倍哟~"; break;
            }
        }
        if (提示)
        {
            GameObject.Find("加载动画").transform.Find("其他").gameObject.SetActive(true);
        }
        else
        {
            GameObject.Find("加载动画").transform.Find("其他").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Button handler that leaves the start screen. Both buttons are disabled so the load cannot
    /// start twice; they are not re-enabled here, and their objects are switched off when the close
    /// timer ends.
    /// </summary>
    public void startGames()
    {
        GameObject.Find("开始").GetComponent<AudioSource>().Play();
        //这两个屏蔽，等加载完成就释放，防止在加载过程中再次点击按钮
        GameObject.Find("开始").GetComponent<Button>().enabled = false;
        GameObject.Find("动态").GetComponent<Button>().enabled = false;
        // If the lookup throws, for example because Main Camera or Main_t is not found, the empty
        // catch lets the method carry on.
        try
        {
            if (GameObject.Find("Main Camera").transform.Find("Main_t").gameObject.active == false)
            {
                GameObject.Find("Main Camera").transform.Find("Main_t").gameObject.SetActive(true);
            }
        }
        catch {
            //大丈夫 就是没找到
        }
        GameObject.Find("Main Camera").transform.Find("Tanqiu_t").gameObject.SetActive(true);
        closeTime = Time.time;
        isClose = true;
        GameObject.Find("biaoti").GetComponent<Animator>().Play("biaotichuxian1");

        GameObject.Find("Canvass").transform.Find("GameObject").transform.Find("Image (1)").GetComponent<Animator>().Play("guangzhaozhuan1");
        GameObject.Find("Canvass").transform.Find("GameObject").GetComponent<Animator>().Play("guangzhaozhuan2");
        // Setting 场景 to 2 together with 开始 makes the next FixedUpdate run the main-game branch:
        // mute, loading sound, random picture and tip.
        场景 = 2;
        开始 = true;
        Destroy(GameObject.Find("newlizi2").gameObject);
    }



    /// <summary>
    /// Switches between the animated 插图 and the still 静态插图 artwork at most once every 5 seconds; a
    /// call inside the cooldown returns without changing anything or resetting the timer.
    /// </summary>
    public void 关闭或开启动态()//等比例加载不影响
    {
        if (Time.time - 动态切换停止时间 > 5)
        {
            动态切换停止时间 = Time.time;
        }
        else
        {
            return;
        }
        if (动态)
        {
            GameObject.Find("插图").SetActive(false);
            GameObject.Find("start").transform.Find("静态插图").gameObject.SetActive(true);
            动态 = false;
        }
        else
        {
            GameObject.Find("start").transform.Find("插图").gameObject.SetActive(true);
            GameObject.Find("start").transform.Find("静态插图").gameObject.SetActive(false);
            动态 = true;
        }
    }

    /// <summary>
    /// 游戏开始界面关闭动画
    /// </summary>
    bool isClose = false;
    float closeTime;
    /// <summary>
    /// Called once per FixedUpdate while isClose is set; each call lowers the alpha of six graphics
    /// and this object's volume by 0.015. At Unity's default 0.02 s fixed step that is 0.75 per
    /// second, so a fully opaque graphic is transparent after about 1.3 s, before the 3.5 s hide.
    /// </summary>
    public void startCloseStartWindow()
    {
        Color newCol;
        newCol = new Color(bejing1.color.r, bejing1.color.g, bejing1.color.b, bejing1.color.a);
        newCol.a -= 0.015f;
        bejing1.color = new UnityEngine.Color(newCol.r, newCol.g, newCol.b, newCol.a);
        newCol = new Color(button1.color.r, button1.color.g, button1.color.b, button1.color.a);
        newCol.a -= 0.015f;
        button1.color = new UnityEngine.Color(newCol.r, newCol.g, newCol.b, newCol.a);
        newCol = new Color(chibang11.color.r, chibang11.color.g, chibang11.color.b, chibang11.color.a);
        newCol.a -= 0.015f;
        chibang11.color = new UnityEngine.Color(newCol.r, newCol.g, newCol.b, newCol.a);
        newCol = new Color(chibang22.color.r, chibang22.color.g, chibang22.color.b, chibang22.color.a);
        newCol.a -= 0.015f;
        chibang22.color = new UnityEngine.Color(newCol.r, newCol.g, newCol.b, newCol.a);
        newCol = new Color(zi1.color.r, zi1.color.g, zi1.color.b, zi1.color.a);
        newCol.a -= 0.015f;
        zi1.color = new UnityEngine.Color(newCol.r, newCol.g, newCol.b, newCol.a);
        newCol = new Color(startimage.color.r, startimage.color.g, startimage.color.b, startimage.color.a);
        newCol.a -= 0.015f;
        startimage.color = new UnityEngine.Color(newCol.r, newCol.g, newCol.b, newCol.a);
        gameObject.GetComponent<AudioSource>().volume -= 0.015f;
    }

}
