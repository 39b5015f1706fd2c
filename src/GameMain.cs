/*
 * Runs the main cat screen. Start fits the camera and canvas to the screen height, hides several
 * popup panels and preloads an ad. FixedUpdate then counts play minutes and hours and runs the
 * auto-dispatch timers on every tick. Every 0.12 seconds it also ends finished dispatches, applies
 * the daily reset, checks milestone ad prompts and moves the tutorial on. A dispatch takes the
 * first free cat from one of five Main_Jumao lists, walks it to a zhipaiPoi point and queues a
 * CZMaoXinXi with a return time; JianceTimeOver drops due entries and jiancemao sends each cat to
 * the award point. Ad buttons set a type code on ExampleScript next to ShowAd, 回调事件 picks the
 * reward by that code, and most state changes end in saveData, which writes through JsonConfig.
 */
using System;
using UnityEngine;
using System.Collections;
using LitJson;
using UnityEngine.UI;

/// <summary>
/// Start and initMain take JsonConfig from this same GameObject, and openMaojiao and cloceMaojiao
/// look for children named maojiao1 to maojiao5 under it.
/// </summary>
public class GameMain : MonoBehaviour
{
    /// <summary>
    /// One queued dispatch in chuzhengdemao. addchuzheng sets dian and type to the same target
    /// code, 1 to 5, and sets overTime to the Time.time, in seconds, at which JianceTimeOver ends
    /// it. An entry with dian 0 would never be treated as due.
    /// </summary>
    public struct CZMaoXinXi
    {
        /// <summary>
        /// A record from one of Main_Jumao's lists, taken after its isExe was set to true.
        /// jiancemao finds the live list record again by comparing the MaoMove.index of this
        /// record's obj.
        /// </summary>
        public Main_Jumao.MaoXinXi mao;
        public int dian;
        public double overTime;
        public int type;

    }
    /// <summary>
    /// Return delays in seconds for manual dispatches, set in Start. Field to type code, as
    /// addchuzheng reads them: youshang 1, youxia 2, zuoxia 3, you 4, zuo 5.
    /// </summary>
    public struct ChuzhengXinXi
    {
        public int youshang;
        public int zuo;
        public int you;
        public int zuoxia;
        public int youxia;

    }
    public struct MaoXinXi {
        public int type;
        public int style;
        public GameObject obj;
        public bool isExe;
    }


    /// <summary>
    /// Holds boxed CZMaoXinXi values. addchuzheng appends one per dispatch, and JianceTimeOver
    /// removes each one once its overTime has passed.
    /// </summary>
    public ArrayList chuzhengdemao = new ArrayList();

    /// <summary>
    /// Walk targets indexed by dispatch type minus one, filled in Start. Type 1 goes to (2.4, 6.63)
    /// and type 5 to (-4.02, 0.20); a type outside 1 to 5 would index past the array.
    /// </summary>
    public Vector2[] zhipaiPoi = new Vector2[5];

    /// <summary>
    /// Positions for cats coming back from a dispatch; jiancemao only uses index 0.
    /// </summary>
    public Vector2[] awardPoi = new Vector2[2];

    /// <summary>
    /// Cloned by jiazaijiemian each time the ball game is opened, so it must carry a jiazai
    /// component.
    /// </summary>
    public GameObject jiazaiObj;
    public JsonConfig jsonConfig;
    public GameObject JumaoObj;
    public Main_Jumao JumaoScript;
    public float curtime;
    /// <summary>
    /// Start time of the current 0.12 second window in FixedUpdate. It is set in Start and in
    /// JianceTimeOver, not in FixedUpdate itself.
    /// </summary>
    public float pretime;
    public ChuzhengXinXi CZXinXi;
    /// <summary>
    /// Level counter, raised by addGameSize. setBiSaiInfo and getJSbeishu cap it at 150 and use it
    /// as the key into jsonConfig.boll_award.
    /// </summary>
    public int gameSize = 1;
    /// <summary>
    /// Daily limit on dispatch-mode entries, compared with curCZsize in qingzishangchang.
    /// </summary>
    public int dayCZSize=3;
    /// <summary>
    /// Last multiplier read by getJSbeishu.
    /// </summary>
    public int DQbeishu;
    /// <summary>
    /// Pending reward; qingsuan multiplies it, pays it through addFood and sets it back to 0.
    /// </summary>
    public int getAward = 0;
    /// <summary>
    /// How many maojiao children, counting from the first, openMaojiao and cloceMaojiao act on; any
    /// value above 5 acts like 5.
    /// </summary>
    public int maojiao;
    /// <summary>
    /// Entries used today. jisuanChushihua resets it to 0 and jianshaoCZsize raises it up to 3.
    /// xiaohaojinru lowers it by 3, which can take it below zero: at -3 with dayCZSize 3, six more
    /// entries pass the check in qingzishangchang.
    /// </summary>
    public int curCZsize;
    /// <summary>
    /// Counts entries recorded by jianshaoCZsize once curCZsize has reached 3; the daily reset
    /// clears it together with curCZsize.
    /// </summary>
    public int chaoCZsize;
    /// <summary>
    /// Whole-day index of the last daily reset, compared in jisuanChushihua.
    /// </summary>
    public int gameTime;
    /// <summary>
    /// Hour counter. FixedUpdate adds 1 after 60 counted minutes, and addGameSize adds 1 per level;
    /// the thresholds in 判断是否插屏 are read against it.
    /// </summary>
    public int 总游戏时间;
    /// <summary>
    /// Minutes counted toward the next hour, from 0 to 59. FixedUpdate adds one after each stretch
    /// of more than 60 seconds.
    /// </summary>
    public int 分数时间;
    public bool isLoad = false;
    /// <summary>
    /// Per-list auto flags, toggled by 开启自动 with type codes 1 to 5 and read on every tick by 自动出征.
    /// </summary>
    public bool 白猫自动;
    public bool 灰猫自动;
    public bool 蓝猫自动;
    public bool 红猫自动;
    public bool 黄猫自动;
    /// <summary>
    /// Tick at which each auto flag may dispatch next. These are compared with 六十帧时间, a count of
    /// FixedUpdate calls, so the offsets added in 自动出征 are ticks, not seconds.
    /// </summary>
    public float 下一次白猫行动;
    public float 下一次灰猫行动;
    public float 下一次蓝猫行动;
    public float 下一次红猫行动;
    public float 下一次黄猫行动;
    /// <summary>
    /// Days of auto mode left. 确认开启 adds 3, while the first-run grant and 增加自动出征1天 each add 1. Each
    /// daily reset after the first removes 1 while it is above 0, and 开启自动 only toggles flags while
    /// it is above 0.
    /// </summary>
    public int 自动;
    /// <summary>
    /// 1 means loadDada has not yet given the first-run grant; loadDada sets it to 0 and saves.
    /// </summary>
    public int isOnePlay = 1;
    /// <summary>
    /// Set when a rewarded ad reports it has loaded, and cleared after every reward in 回调事件.
    /// </summary>
    public bool rewardIsReady = false;
	/// <summary>
	/// Tutorial step for 检测指引, starting at 0. Each branch there moves it on by one when its
	/// condition is met, and values from 18 on match no branch.
	/// </summary>
	public int 主界面指引=0;
	public int 弹球指引=0;
	public int[] tishi = new int[2];
	/// <summary>
	/// Free plays of the ball game for today. It is reset to 3 daily and on first run, lowered by
	/// gamePlay, and raised by 3 through ad code 8.
	/// </summary>
	public int pkSize=3;
    /// <summary>
    /// Auto badges, indexed by the auto type code minus one; each is shown while its auto flag is
    /// on.
    /// </summary>
    public GameObject[] paizi=new GameObject[5];
    /// <summary>
    /// Gate for 检测指引, which returns at once while this is false. Each tutorial step that starts a
    /// panel animation sets it false, and in this class only the initial value and Start make it
    /// true; the upstarMask receives this instance when its animation starts.
    /// </summary>
    public bool 动画完毕 = true;
    public Example example;
    
    /// <summary>
    /// The panels are hidden before the screen is fitted, and the ad is preloaded last. JumaoObj is
    /// found by the path Main_t/Main/jumao, so that object must exist when the scene starts.
    /// </summary>
    void Start()
    {
        动画完毕 = true;
		pretime = Time.time;
        zhipaiPoi[0] = new Vector2(2.4f,6.63f);
        zhipaiPoi[1] = new Vector2(3.2f,-6.4f);
        zhipaiPoi[2] = new Vector2(-4.03f ,-5.53f);
        zhipaiPoi[3] = new Vector2(4.30f,0.22f);
        zhipaiPoi[4] = new Vector2(-4.02f,0.20f);
        // Reset to 10 here and in each daily reset; 回调事件 lowers it by one for each finished ad.
        限制广告 = 10;

        awardPoi[0] = new Vector2(-0.49f, 1.97f);
        awardPoi[1] = new Vector2(0.35f ,2.5f);


        jsonConfig = gameObject.GetComponent<JsonConfig>();
        JumaoObj = GameObject.Find("Main_t").transform.Find("Main").transform.Find("jumao").gameObject;
        JumaoScript = JumaoObj.GetComponent<Main_Jumao>();
        // Manual return delays in seconds; ChuzhengXinXi lists which field belongs to which
        // dispatch type.
        CZXinXi.youshang = 10;
        CZXinXi.zuoxia = 30;
        CZXinXi.youxia = 20;
        CZXinXi.you = 45;
        CZXinXi.zuo = 60;
        initCloseAnima();

        // The camera size stays 5 up to 1920 pixels of height and grows by 0.0019545 per extra
        // pixel. At 2400 pixels it is 5 + 480 × 0.0019545, about 5.94.
        if (Screen.height >= 1920)
        {
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5 + (Screen.height - 1920) * 0.0019545F;
        }
        else
        {
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5;
        }
        // Canvas match value by screen height: below 1920 it is 1, and from 1920 to 2100 the
        // scaler keeps its scene value. Above 2100 up to 2280 it is 0.6, and above 2280 it is
        // 0.375. So a 2200-pixel screen gets 0.6 and a 2340-pixel screen gets 0.375.
        if (Screen.height < 1920)
        {
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
        }
        if (Screen.height > 2280)
        {
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 0.375F;
        }
        else if (Screen.height > 2100)
        {
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 0.6F;
        }
        // Requests the first ad; 回调事件 requests the next one after each reward.
        GameObject.Find("Main Camera").gameObject.GetComponent<ExampleScript>().PreloadAd();
    }
    /// <summary>
    /// Marks an ad as ready to show; neither argument is used beyond the log line.
    /// </summary>
    public void rewardLoadCallback(string a, string b)
    {
        Debug.Log("广告加载成功" + b);
        rewardIsReady = true;
    }
    /// <summary>
    /// Only logs; rewardIsReady stays as it was.
    /// </summary>
    public void rewardLoadFailCallback(string a, string b)
    {
        Debug.Log("广告加载失败" + b);

    }
    /// <summary>
    /// Only logs the outcome; nothing is retried here.
    /// </summary>
    public void poliSdkCallBack(bool b, string s)
    {
        if (b == true)
        {
            Debug.Log("加载成功");
        }
        else
        {
            Debug.Log("加载失败");
        }
    }
    /// <summary>
    /// Switches off the Animators of several Main canvas panels and hides those panels, so none of
    /// them plays when the scene loads. LEVEL+1 only loses its Animator and stays active. 回调事件
    /// turns the jiangli panel and its Animator back on when it shows a reward.
    /// </summary>
    public void initCloseAnima()
    {
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("LEVEL+1").GetComponent<Animator>().enabled=false;
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jiangli").gameObject.GetComponent<Animator>().enabled=false;
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jiangli").gameObject.SetActive(false);
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("tishiban_da").gameObject.GetComponent<Animator>().enabled = false;
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("tishiban_da").gameObject.SetActive(false);
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("weikaifang").gameObject.GetComponent<Animator>().enabled = false;
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("weikaifang").gameObject.SetActive(false);
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("guanyuwomen").gameObject.GetComponent<Animator>().enabled = false;
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("guanyuwomen").gameObject.SetActive(false);
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("tishixinxi").gameObject.SetActive(false);
        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("tishixinxi").gameObject.GetComponent<Animator>().enabled = false;
    }

    /// <summary>
    /// Empty; the repeating work runs in FixedUpdate.
    /// </summary>
    void Update()
    {
        

    }

    /// <summary>
    /// Number of FixedUpdate calls so far; 自动出征 schedules against it.
    /// </summary>
    long 六十帧时间;
    public int 限制广告=10;
    /// <summary>
    /// Total finished ads, raised in 回调事件; 判断是否插屏 compares it with exact milestone counts.
    /// </summary>
    public int 广告次数;
    /// <summary>
    /// Starts at 0, so the first minute is counted once Time.time passes 60.
    /// </summary>
    float 上一次时间;
    /// <summary>
    /// Runs on every physics step. The minute counter and auto dispatch run on every call, and the
    /// other checks run at most once per 0.12 seconds.
    /// </summary>
    void FixedUpdate()
    {
        
        // A minute is counted once more than 60 seconds have passed, and then the mark moves to
        // now. Example: at Time.time 61 with the mark at 0, 分数时间 becomes 1, and the next minute
        // needs Time.time above 121.
        if (Time.time - 上一次时间 >60)
        {
            分数时间++;
            // After 60 minutes the hour counter rises, the minute counter restarts and 计算满星拟态猫
            // runs once more.
            if (分数时间 >= 60)
            {
                JumaoScript.计算满星拟态猫();
                总游戏时间++;
                分数时间 = 0;
            }
            上一次时间 = Time.time;
        }
        // The window is closed by JianceTimeOver, which sets pretime to now; this block depends on
        // that call to wait another 0.12 seconds before it runs again. 判断是否插屏 runs before finished
        // dispatches are ended in the same pass.
        if (Time.time - pretime > 0.12f)
        {
            判断是否插屏();
            JianceTimeOver();
            jisuanChushihua();
            // Same Main_Jumao component as JumaoScript, looked up again on each pass.
            JumaoObj.GetComponent<Main_Jumao>().计算满星拟态猫();
            检测指引();
        }
        // Runs on every tick, outside the 0.12 second window, because its timers count ticks.
        自动出征();
        六十帧时间++;
    }
    //切子上场
    public void qingzishangchang()
    {
        // Entries left are dayCZSize minus curCZsize. With 3 and 2, one entry remains and the
        // dispatch-mode ball game is loaded; with none left, the ad offer is shown with 看广告出征 as
        // its action.
        if (dayCZSize - curCZsize > 0)
        {
            jiazaijiemian(1, true);
        }
        else
        {
            JumaoScript.奖励窗口写入("今日进入次数已用完, 是否观看广告增加3次进入机会？", 看广告出征, 41);
        }
    }
    public void 看广告出征()
    {
       
        // Type 10 matches the branch in 回调事件 that calls xiaohaojinru.
        GameObject.Find("Main Camera").GetComponent<ExampleScript>().ShowAd(false);
        GameObject.Find("Main Camera").GetComponent<ExampleScript>().type = 10;
    }
    public void xiaohaojinru()
    {
      // Gives three more entries by lowering the used count, for example from 3 to 0, then saves.
      curCZsize -= 3;
        saveData();
    }
    /// <summary>
    /// With no auto days left, it offers the ad for more days and returns without a sound.
    /// Otherwise the type code (1 白猫自动, 2 灰猫自动, 3 蓝猫自动, 4 红猫自动, 5 黄猫自动) picks one flag to flip
    /// together with its badge in paizi.
    /// </summary>
    public void 开启自动(int type)
    {
        if (自动 <= 0)
        {
            JumaoScript.tishichuangkouxieru("观看广告开启自动功能。\n开启后, 可以使猫咪不定时自动出征。", 看广告开启自动, 41);
            return;
        }
        else {
            if (type == 1)
            {
                if (白猫自动 == false)
                {
                    白猫自动 = true;
                    paizi[0].SetActive(true);
                }
                else
                {
                    白猫自动 = false;
                    paizi[0].SetActive(false);
                }
            }
            if (type == 2)
            {
                if (灰猫自动 == false)
                {
                    灰猫自动 = true;
                    paizi[1].SetActive(true);
                }
                else
                {
                    灰猫自动 = false;
                    paizi[1].SetActive(false);
                }
            }
            if (type == 3)
            {
                if (蓝猫自动 == false)
                {
                    蓝猫自动 = true;
                    paizi[2].SetActive(true);
                }
                else
                {
                    蓝猫自动 = false;
                    paizi[2].SetActive(false);
                }
            }
            if (type == 4)
            {
                if (红猫自动 == false)
                {
                    红猫自动 = true;
                    paizi[3].SetActive(true);
                }
                else
                {
                    红猫自动 = false;
                    paizi[3].SetActive(false);
                }
            }
            if (type == 5)
            {
                if (黄猫自动 == false)
                {
                    黄猫自动 = true;
                    paizi[4].SetActive(true);
                }
                else
                {
                    黄猫自动 = false;
                    paizi[4].SetActive(false);
                }
            }
        }
        // Played after any toggle, and also for a type code outside 1 to 5, which changes nothing.
        SoundManager.Instance.PlayEffect(SoundName.chuzheng, 1);

    }
    public void 看广告开启自动()
    {
        GameObject.Find("Main Camera").GetComponent<ExampleScript>().ShowAd(false);
        // Type 11 matches the branch in 回调事件 that calls 确认开启.
        GameObject.Find("Main Camera").GetComponent<ExampleScript>().type = 11;
    }

    public void 确认开启()
    {
        // Three more auto days, for 开启自动 to use and the daily reset to count down.
        自动 += 3;
    }
    /// <summary>
    /// For each list whose auto flag is on and whose next tick has come, it schedules the next try
    /// a random number of ticks ahead and dispatches. The schedule moves on even when addchuzheng
    /// finds no free cat, and in auto mode that case plays no sound.
    /// </summary>
    public void 自动出征()
    {
        if (白猫自动 == true && 下一次白猫行动 - 六十帧时间 <= 0)
        {
            // Random.Range with float bounds returns a value from 6 to 15 inclusive; it is added
            // to the tick count and stored as a float.
            下一次白猫行动 = 六十帧时间 + UnityEngine.Random.Range(6f, 15f);
            chuzhengzuoshang(true);
        }
        if (灰猫自动 == true && 下一次灰猫行动 - 六十帧时间 <= 0)
        {
            下一次灰猫行动 = 六十帧时间 + UnityEngine.Random.Range(7f, 25f);
            // 灰猫自动 dispatches with type 2 through chuzhengyouxia, which uses heimaoList.
            chuzhengyouxia(true);

        }
        if (蓝猫自动 == true && 下一次蓝猫行动 - 六十帧时间 <= 0)
        {
            下一次蓝猫行动 = 六十帧时间 + UnityEngine.Random.Range(8f, 30f);
            chuzhengzuoxia(true);
        }
        if (红猫自动 == true && 下一次红猫行动 - 六十帧时间 <= 0)
        {
            下一次红猫行动 = 六十帧时间 + UnityEngine.Random.Range(10f, 35f);
            chuzhengyou(true);
        }
        if (黄猫自动 == true && 下一次黄猫行动 - 六十帧时间 <= 0)
        {
            下一次黄猫行动 = 六十帧时间 + UnityEngine.Random.Range(12f, 40f);
            chuzhengzuo(true);
        }
    }

    public void jianshaoCZsize()
    {
        // Counts one used entry: up to 3 go into curCZsize and further ones into chaoCZsize. The
        // cap here is the literal 3, not dayCZSize. Example: with curCZsize 3, 3 + 1 > 3, so
        // chaoCZsize rises instead.
        if (curCZsize + 1 > 3)
        {
            chaoCZsize++;
        }
        else {
            curCZsize++;
        }
        // Refreshes the store display before saving.
        JumaoScript.syncStoreShow();
        saveData();
    }

	//确认增加次数
    public void 确认加次数()
    {
        // Three more plays of the ball game, granted through ad code 8.
        pkSize += 3;
    }

    //看广告增加次数
     public void 看广告加次数()
    {
            GameObject.Find("Main Camera").GetComponent<ExampleScript>().ShowAd(false);
        // Type 8 matches the branch in 回调事件 that calls 确认加次数 and updates the count text.
        GameObject.Find("Main Camera").GetComponent<ExampleScript>().type = 8;
    }

    //游戏区域
    public void gamePlay()
    {
        // The ball game is open only when the otherGame entry under shezhi reports isOpen.
        bool 开启 = GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("shezhi").transform.Find("Content").transform.Find("otherGame").GetComponent<otherGameLock>().isOpen;
        if ( 开启 == true)
        {
            if (pkSize <= 0)
            {
                // With no free plays left, the ad offer is shown with 看广告加次数 as its action.
                JumaoScript.奖励窗口写入("今日免费次数已用完, 是否观看广告进入？", 看广告加次数, 41);
            }
            else {
                // A play is taken before the screen loads, and the shezhi object, found by name,
                // shows the new count.
                pkSize--;
                GameObject.Find("shezhi").GetComponent<mUIScript>().gengxinPkSize();
                jiazaijiemian(1, false);
            }
        }
        else
        {
            JumaoScript.xieRuTishi("等级不足");
        }
    }

    //加载弹球
    public void jiazaijiemian(int type, bool isCZ)
    {
        // Each call makes a fresh clone. setType runs before initJiazai, and rukou is set after
        // it: 1 for dispatch mode and 2 for the ball game from gamePlay.
        GameObject obj = GameObject.Instantiate(jiazaiObj);
        obj.GetComponent<jiazai>().setType(type);
        obj.GetComponent<jiazai>().initJiazai();
        if (isCZ)
        {
            obj.GetComponent<jiazai>().rukou = 1;
        }
        else
        {
            obj.GetComponent<jiazai>().rukou = 2;
        }
    }

    //计算初始化次数
    public void jisuanChushihua()
    {
        // The day index is whole days since DateTime(0), using local time. The reset fires once
        // when the integer part grows, for example from 738000.9 to 738001.0 at local midnight. It
        // also fires on the first run, when gameTime is still 0, but that first reset leaves the
        // first run's day of 自动.
        System.TimeSpan cha = System.DateTime.Now - new DateTime(0);
        double 现在 = cha.TotalDays;
        if (((int)现在 - gameTime) > 0)
        {
            // Daily reset: entries, the overflow count, free plays and the ad limit all go back to
            // their start values here. The day index is then stored and saved, so the reset runs
            // once per day.
            curCZsize = 0;
            chaoCZsize = 0;
			pkSize = 3;
            限制广告 = 10;
            if (自动 > 0 && gameTime > 0){
                自动--;
            }
            gameTime = (int)现在;
            JumaoScript.syncStoreShow();
            saveData();
        }
    }
    //出征
    public void chuzhengzuoshang(bool 自动 = false)
    {
        // Target code mapping used by all five dispatch methods: baimaoList type 1, heimaoList
        // type 2, lanmaoList type 3, hongmaoList type 4, huangmaoList type 5. JianceTimeOver uses
        // the same mapping to find the list again.
        addchuzheng(JumaoScript.baimaoList, 1, 自动);
    }
    public void chuzhengzuo(bool 自动 = false)
    {
        addchuzheng(JumaoScript.huangmaoList, 5, 自动);
    }
    public void chuzhengyou(bool 自动 = false)
    {
        addchuzheng(JumaoScript.hongmaoList, 4, 自动);
    }
    public void chuzhengzuoxia(bool 自动 = false)
    {
        addchuzheng(JumaoScript.lanmaoList, 3, 自动);
    }
    public void chuzhengyouxia(bool 自动 = false)
    {
        addchuzheng(JumaoScript.heimaoList, 2, 自动);
    }

    //添加出征
    public void addchuzheng(ArrayList list, int type, bool 自动 = false)
    {
        // Scans the list in order and sends only the first cat that is not dispatched and whose
        // MaoAward.isJIshi is false; the method returns after that cat. The type must be 1 to 5,
        // since it indexes zhipaiPoi.
        for (int i = 0; i < list.Count; i++)
        {
            Main_Jumao.MaoXinXi temp = (Main_Jumao.MaoXinXi)list[i];
            if (temp.isExe == false && temp.obj.GetComponent<MaoAward>().isJIshi == false)
            {
                // MaoMove's top-level control is cleared and its target reset before the new
                // style, isExe and target are set, so the dispatch target is the last one written.
                temp.obj.GetComponent<MaoMove>().最高级别控制 = false;
                temp.obj.GetComponent<MaoMove>().重置目标(false);
                temp.isExe = true;
                temp.style = 1;
                temp.obj.GetComponent<MaoMove>().style = type;
                temp.obj.GetComponent<MaoMove>().isExe=1;
                temp.obj.GetComponent<MaoMove>().setTerget(zhipaiPoi[type - 1]);
                // The edited record goes back into the list, so later scans see isExe true and
                // skip this cat until jiancemao clears it.
                list[i] = temp;

                if (自动)
                {
                    // Marks the cat's award as coming from an auto dispatch; this method never
                    // sets it back to false.
                    temp.obj.GetComponent<MaoAward>().自动 = true;
                }

                // Return time: manual dispatches use the CZXinXi delays, and auto ones use a fixed
                // 8, 10, 12, 15 or 20 seconds by type. Example: a manual type 4 dispatch at
                // Time.time 100 returns at 145, and an auto one returns at 115.
                double fan = 0;

                if (自动 == false)
                {
                    if (type == 1)
                    {
                        fan = Time.time + CZXinXi.youshang;
                    }
                    if (type == 2)
                    {
                        fan = Time.time + CZXinXi.youxia;
                    }
                    if (type == 3)
                    {
                        fan = Time.time + CZXinXi.zuoxia;
                    }
                    if (type == 4)
                    {
                        fan = Time.time + CZXinXi.you;
                    }
                    if (type == 5)
                    {
                        fan = Time.time + CZXinXi.zuo;
                    }
                }
                else
                {
                    if (type == 1)
                    {
                        fan = Time.time + 8;
                    }
                    if (type == 2)
                    {
                        fan = Time.time + 10;
                    }
                    if (type == 3)
                    {
                        fan = Time.time + 12;
                    }
                    if (type == 4)
                    {
                        fan = Time.time + 15;
                    }
                    if (type == 5)
                    {
                        fan = Time.time + 20;
                    }
                }


                // dian and type both get the target code, and mao keeps the updated record so its
                // obj can be matched when it returns.
                CZMaoXinXi czMao;
                czMao.dian = type;
                czMao.overTime = fan;
                czMao.type = type;
                czMao.mao = temp;
                chuzhengdemao.Add(czMao);
                if (自动 == false)
                {
                    SoundManager.Instance.PlayEffect(SoundName.chuzheng, 1);
                }
                // Saves after each dispatch, then returns, so one call dispatches one cat.
                saveData();
                return;
            }
        }
        // Only reached when no cat in the list could go; the error sound plays for manual presses
        // only.
        if (自动 == false)
        {
            SoundManager.Instance.PlayEffect(SoundName.feifacaozuo, 1);
        }
    }

    //检测时间超。。。
    public void JianceTimeOver()
    {
        double nowtime = Time.time;
        // Closes FixedUpdate's 0.12 second window.
        pretime = Time.time;
        // After a removal the loop steps back one index so the next entry is not skipped. Example:
        // with two due entries, the first is removed at i = 0, i goes to -1 and then to 0, and the
        // second is checked there.
        for (int i = 0; i < chuzhengdemao.Count; i++)
        {
            CZMaoXinXi temp =(CZMaoXinXi) chuzhengdemao[i];
            // An entry is due when overTime is earlier than now. addchuzheng sets dian to 1 to 5,
            // so its entries all pass the first test.
            if (temp.dian != 0 && (temp.overTime - nowtime) < 0)
            {
                if (temp.type == 1)
                {
                    jiancemao(JumaoScript.baimaoList, temp.mao.obj);
                }
                if (temp.type == 2)
                {
                    jiancemao(JumaoScript.heimaoList, temp.mao.obj);
                }
                if (temp.type == 3)
                {
                    jiancemao(JumaoScript.lanmaoList, temp.mao.obj);
                }
                if (temp.type == 4)
                {
                    jiancemao(JumaoScript.hongmaoList, temp.mao.obj);
                }
                if (temp.type == 5)
                {
                    jiancemao(JumaoScript.huangmaoList, temp.mao.obj);
                }
                // The entry is removed even if jiancemao found no matching record.
                chuzhengdemao.RemoveAt(i);
                i--;
            }
        }
    }

    //结束出征
    public void jiancemao(ArrayList lise, GameObject mao)
    {
        // Finds the first dispatched record whose cat has the same MaoMove.index as the returning
        // cat. It marks that record free, walks the cat to awardPoi[0] and turns its award state
        // on. If no record matches, nothing changes.
        for (int i = 0; i < lise.Count; i++)
        {
            Main_Jumao.MaoXinXi temp = (Main_Jumao.MaoXinXi)lise[i];
            if (temp.isExe == true&& mao.GetComponent<MaoMove>().index== temp.obj.GetComponent<MaoMove>().index)
            {
                temp.isExe = false;
                if (JumaoScript.停止猫咪移动) {
                    // When cat movement is stopped, the returning cat's collider is switched off.
                    temp.obj.GetComponent<Collider2D>().enabled = false;
                }
                int n=0;
                // n is fixed at 0, so every returning cat goes to awardPoi[0].
                temp.obj.GetComponent<MaoMove>().setTerget(new Vector3(awardPoi[n].x,awardPoi[n].y));
                temp.obj.GetComponent<MaoAward>().setAwardState(true,true);
                // Written back so the list shows the cat as free again.
                lise[i] = temp;
                return;
            }
        }
    }

     //设置比赛信息
    public void setBiSaiInfo(bool isCZ)
    {
        // Sets the target score and time limit of the ball game from the level, capped at 150.
        // Dispatch mode uses win_size and 180 seconds, and the other mode needs twice that score
        // in 60 seconds. Example: gameSize 200 reads key "150".
        int n;
        if (gameSize > 150)
        {
            n = 150;
        }
        else
        {
            n = gameSize;
        }
        // Read through LitJson with string keys, so the config needs an entry for every level that
        // can be asked for.
        int 获胜次数 = (int)jsonConfig.boll_award[n.ToString()]["win_size"];
        if (isCZ)
        {
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("mao").GetComponent<shooterSystem>().mbfenshu = 获胜次数;
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("mao").GetComponent<shooterSystem>().setGameTime(180);
        }
        else {
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("mao").GetComponent<shooterSystem>().mbfenshu = 获胜次数 * 2;
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("mao").GetComponent<shooterSystem>().setGameTime(60);
        
        }

    }
    /// <summary>
    /// Sets the same volume on the five AudioSources named maojiao1 to maojiao5 under bg_map.
    /// </summary>
    public void setMusicValue(float num)
    {
		GameObject.Find("bg_map").transform.Find("maojiao1").GetComponent<AudioSource>().volume = num;
		GameObject.Find("bg_map").transform.Find("maojiao2").GetComponent<AudioSource>().volume = num;
		GameObject.Find("bg_map").transform.Find("maojiao3").GetComponent<AudioSource>().volume = num;
		GameObject.Find("bg_map").transform.Find("maojiao4").GetComponent<AudioSource>().volume = num;
		GameObject.Find("bg_map").transform.Find("maojiao5").GetComponent<AudioSource>().volume = num;
    }
    //获取弹球倍数
    public int getJSbeishu()
    {
        // n is the level gameSize, capped at 150 as in setBiSaiInfo. A value of 0 becomes 1, so the
        // lookup never asks for key "0".
        int n;
        if (gameSize > 150)
        {
            n = 150;
        }
        else
        {
            n = gameSize;
        }
        if (n == 0)
        {
            n = 1;
        }
        // Stores the multiplier in DQbeishu as well as returning it.
        DQbeishu = (int)jsonConfig.boll_award[n.ToString()]["surpass"];
        return DQbeishu;
    }

    //清算
    public void qingsuan()
    {
        // Pays out the pending reward scaled by the integer part of 总收益 + 1, then clears it so it
        // is paid once. Example: 100 with 总收益 at 1.5 gives (int)2.5 = 2, so addFood gets 200.
        if (getAward != 0)
        {
            getAward *= (int)(JumaoScript.总收益 + 1);
            GameObject.Find("jumao").GetComponent<MaoMoudle>().addFood(getAward);
            getAward = 0;
        }
    }

    //增加比赛差数
    public void addGameSize()
    {
        // One finished level: the level rises, the hour counter gets one more, an entry is counted
        // and the title is refreshed. jianshaoCZsize saves too, so this saves twice.
        gameSize++;
        总游戏时间++;
        jianshaoCZsize();
        JumaoObj.GetComponent<Main_Jumao>().syncBiaoti();
        saveData();
    }

    //猫叫控制
    public void openMaojiao()
    {

        // Opens the first maojiao children in order; with maojiao at 3, that is maojiao1 to
        // maojiao3.
        if (maojiao >= 1)
            gameObject.transform.Find("maojiao1").GetComponent<MaoJiao>().open();
        if (maojiao >= 2)
            gameObject.transform.Find("maojiao2").GetComponent<MaoJiao>().open();
        if (maojiao >= 3)
            gameObject.transform.Find("maojiao3").GetComponent<MaoJiao>().open();
        if (maojiao >= 4)
            gameObject.transform.Find("maojiao4").GetComponent<MaoJiao>().open();
        if (maojiao >= 5)
            gameObject.transform.Find("maojiao5").GetComponent<MaoJiao>().open();
    }
    public void cloceMaojiao()
    {
        // Closes the same children that openMaojiao opens.
        if (maojiao >= 1)
            gameObject.transform.Find("maojiao1").GetComponent<MaoJiao>().cloce();
        if (maojiao >= 2)
            gameObject.transform.Find("maojiao2").GetComponent<MaoJiao>().cloce();
        if (maojiao >= 3)
            gameObject.transform.Find("maojiao3").GetComponent<MaoJiao>().cloce();
        if (maojiao >= 4)
            gameObject.transform.Find("maojiao4").GetComponent<MaoJiao>().cloce();
        if (maojiao >= 5)
            gameObject.transform.Find("maojiao5").GetComponent<MaoJiao>().cloce();

    }

    //数据保存和加载
    public void saveData()
    {
        // Writes both the cat records and the dispatch queue through JsonConfig; most state
        // changes in this class call it right after.
        jsonConfig.writeMaoXinxi();
        jsonConfig.writeCZMaoXinxi();
    }
    public void loadDada()
    {
        // Data is loaded before the module reads it. food comes from mZhi.ziyuan, and the two
        // derived values are seven times and one seventh of it, so food 700 gives 4900 and 100.
        jsonConfig.loadMaoXinxi();




        JumaoObj.GetComponent<MaoMoudle>().initMoudle();
        JumaoObj.GetComponent<MaoMoudle>().food = JumaoScript.mZhi.ziyuan;
        JumaoObj.GetComponent<MaoMoudle>().lockfood = JumaoObj.GetComponent<MaoMoudle>().food * 7;
        JumaoObj.GetComponent<MaoMoudle>().lockfood1 = JumaoObj.GetComponent<MaoMoudle>().food / 7;
        JumaoObj.GetComponent<MaoMoudle>().sysnShow();

        // First run only: addFood 66666, three free plays, level 1, movement stopped and one auto
        // day. isOnePlay is set to 0 before saveData, so the saved data shows the grant as given.
        if(isOnePlay == 1)
        {
            JumaoObj.GetComponent<MaoMoudle>().addFood(66666);
            pkSize = 3;
            isOnePlay = 0;
            gameSize = 1;
            JumaoScript.确认停止移动();
            自动++;
            saveData();
        }


        // Set last, after the data and the first-run grant are in place.
        isLoad = true;
    }

    
    //获得当前等级
    public Vector3 getCurLevel()
    {
        // Returns (level, lower exp, upper exp) from growUp and the experience table keyed "1" to
        // "n". Level 0 spans 0 up to exp "1", level i spans exp i up to exp i+1, and once i + 1
        // reaches n the result is (n, 0, 0). Example with n = 3 and exp 100, 300, 600: growUp 50
        // gives (0, 0, 100), 150 gives (1, 100, 300) and 400 gives (3, 0, 0).
        int nowmubiao = JumaoObj.GetComponent<Main_Jumao>().growUp;
        int n = jsonConfig.experience.Count;
        Vector3 fanhui;
        for (int i = 0; i <= n; i++)
        {
            if (i + 1 >= n)
            {
                fanhui = new Vector3(n, 0, 0);
                return fanhui;
            }
            else if (i == 0)
            {
                int minnum = 0;
                int maxnum = (int)jsonConfig.experience[(i + 1).ToString()]["exp"];
                if (nowmubiao >= minnum && nowmubiao < maxnum)
                {
                    fanhui = new Vector3(i, minnum, maxnum);
                    return fanhui;
                }
            }
            else
            {
                int minnum = (int)jsonConfig.experience[(i + 0).ToString()]["exp"];
                int maxnum = (int)jsonConfig.experience[(i + 1).ToString()]["exp"];
                if (nowmubiao >= minnum && nowmubiao < maxnum)
                {
                    fanhui = new Vector3(i, minnum, maxnum);
                    return fanhui;
                }
            }
        }
        // Never reached: the loop returns by i = n - 1, and at once with (0, 0, 0) when experience
        // is empty (n = 0). This line is just a fallback for the compiler.
        return new Vector3();
    }
    
	/// <summary>
	/// Progress counters for the milestone chains in 判断是否插屏, one per chain. Each holds how many
	/// prompts of its chain have been shown, except 等级判断, which goes back to 0.
	/// </summary>
	public int 总游戏时间判断;
	public int 等级判断;
	public int 拟态判断;
	public int 猫数量;
	public int 拟态猫判断;
	public int 资源数量;
	public int 广告数量;
	private bool initC=false;
	/// <summary>
	/// Type 13 matches the branch in 回调事件 that pays an amount chosen by 拟态.
	/// </summary>
	private void 看插屏广告(){
			GameObject.Find("Main Camera").GetComponent<ExampleScript>().ShowAd(true);
        GameObject.Find("Main Camera").GetComponent<ExampleScript>().type = 13;
	}
		/// <summary>
		/// Type 14 matches the branch in 回调事件 that pays a fixed 6666666666.
		/// </summary>
		private void 看插屏广告1(){
			GameObject.Find("Main Camera").GetComponent<ExampleScript>().ShowAd(true);
        GameObject.Find("Main Camera").GetComponent<ExampleScript>().type = 14;
	}

	/// <summary>
	/// Runs seven independent chains: hours, level, 拟态, maoSize, 拟态 cat count, ziyuan and ads
	/// watched. Within a chain the counter must match the step, so each prompt shows once and in
	/// order. Else-if lets at most one prompt per chain fire per call, but prompts from different
	/// chains can fire in the same call.
	/// </summary>
	public void 判断是否插屏(){
		// These thresholds use greater-than, so they catch up one step per pass. With 250 hours
		// and the counter at 0, the 10-hour prompt shows now, the 100-hour one on the next pass
		// and the 200-hour one after that.
		if (总游戏时间 > 10 && 总游戏时间判断 == 0)
        {
             JumaoScript.奖励窗口写入("恭喜您游玩时间超过10小时, 系统喵喵为您准备了精美的有奖广告！！！",看插屏广告, 41);
             总游戏时间判断 += 1;
            saveData();
        }
        else if (总游戏时间 > 100 && 总游戏时间判断 == 1)
        {
            JumaoScript.奖励窗口写入("恭喜您游玩时间超过100小时, 也许您需要一个精美的有奖广告, 偶尔休息一下有益健康哦！！！",看插屏广告, 41);
            总游戏时间判断 += 1;
             saveData();
        }
        else if (总游戏时间 > 200 && 总游戏时间判断 == 2)
        {
            JumaoScript.奖励窗口写入("恭喜您游玩时间超过200小时, 如果可以的话, 可以看一看系统喵喵准备的, 精美的有奖广告！！！",看插屏广告, 41);
            总游戏时间判断 += 1;
              saveData();
        }
        else if (总游戏时间 > 300 && 总游戏时间判断 == 3)
        {
            JumaoScript.奖励窗口写入("恭喜您游玩时间超过300小时, 那个......, 可以看一下系统喵喵准备的, 精美有奖广告吗！！！",看插屏广告, 41);
            总游戏时间判断 += 1;
           saveData();
        }
        else if (总游戏时间 > 400 && 总游戏时间判断 == 4)
        {
            JumaoScript.奖励窗口写入("恭喜您游玩时间超过400小时, 系统喵喵为您准备了超级精美的有奖广告, 请务必收下！！！",看插屏广告, 41);
            总游戏时间判断 += 1;
           saveData();
        }
        else if (总游戏时间 > 500 && 总游戏时间判断 == 5)
        {
            JumaoScript.奖励窗口写入("恭喜您游玩时间超过500小时, 您就是我们的VIP玩家, 请务必观看系统喵喵准备的, 精美的有奖广告, 拜托了！！！",看插屏广告, 41);
            总游戏时间判断 += 1;
             saveData();
        }
			// The level must equal 10 or 30 exactly. The 30 branch sets the counter back to 0,
			// which arms the level-10 check again, and getCurLevel runs twice per pass.
			if (getCurLevel().x == 10 && 等级判断 == 0)
        {
            JumaoScript.奖励窗口写入("恭喜您将橘猫升至10级, 她是不是看起来胖了不少呢！为此系统喵喵为您准备了精美的有奖广告以示庆祝！！！",看插屏广告, 41);
            saveData();
            等级判断 += 1;
        }
        else if (getCurLevel().x == 30 && 等级判断 == 1)
        {
            JumaoScript.奖励窗口写入("恭喜您将橘猫升至30级, 她看起来又双叒胖了呢！ 快来看看系统喵喵为您准备的精美有奖广告！！！",看插屏广告, 41);
            saveData();
            等级判断 = 0;
        }
			// 拟态 must equal the step's value while the counter is at the step before it. If 拟态
			// goes from 0 straight to 2, the counter stays at 0 and no branch matches.
			if (JumaoScript.拟态 == 1 && 拟态判断 == 0)
        {
            JumaoScript.奖励窗口写入("恭喜您将橘猫进化为猫娘, 我们携手并进, 终于将橘猫养成人了, 为此系统喵喵为您准备了精美的有奖广告以示庆祝！！！", 看插屏广告, 36);
            saveData();
            拟态判断 += 1;
        }
        else if (JumaoScript.拟态 == 2 && 拟态判断 == 1)
        {
            JumaoScript.奖励窗口写入("恭喜您将橘猫幼女进化为橘猫萝莉啦！为了我们共同的远大目标, 系统喵喵精心为您准备了精美的有奖广告！！！",看插屏广告, 41);
            拟态判断 += 1;
            saveData();
        }
        else if (JumaoScript.拟态 == 3 && 拟态判断 == 2)
        {
            JumaoScript.奖励窗口写入("恭喜您将橘猫萝莉进化为橘猫少女啦！！我们离终极目标不远啦！赶紧来看看系统喵喵为您准备的精美有奖广告, 休息休息再启程吧！！！",看插屏广告 ,36);
            拟态判断 += 1;
            saveData();
        }
			// maoSize must equal 20, 40 or 60 exactly, and each prompt needs the previous one to
			// have been shown.
			if (JumaoScript.maoSize  == 20 && 猫数量 == 0)
        {
            JumaoScript.奖励窗口写入("恭喜您拥有20只猫咪, 猫咪家庭变大咯！为此系统喵喵为您准备了精美的有奖广告以示庆祝！！！",看插屏广告 ,41);
            猫数量 += 1;
            saveData();
        }
        else if (JumaoScript.maoSize == 40 && 猫数量 == 1)
        {
            JumaoScript.奖励窗口写入("恭喜您拥有40只猫咪, 猫咪家庭又双叒变大咯！ 快来看看系统喵喵为您准备的精美有奖广告休息休息吧！！！",看插屏广告 ,41);
            猫数量 += 1;
             saveData();
        }
        else if (JumaoScript.maoSize == 60 && 猫数量 == 2)
        {
            JumaoScript.奖励窗口写入("恭喜您拥有60只猫咪, 猫咪家庭又双叒叕变大咯！！构建猫咪家园如此艰辛, 来看看系统喵喵为您准备的精美有奖广告休息一下吧！！！",看插屏广告 ,36);
            猫数量 += 1;
             saveData();
        }
			// 获得拟态猫数量 can be called up to six times per pass, once for each else-if test.
			if (JumaoScript.获得拟态猫数量() == 10 && 拟态猫判断 == 0)
        {
            JumaoScript.奖励窗口写入("恭喜您拥有10只猫娘, 猫娘乐园已经初步起色啦！ 为此系统喵喵为您准备了精美的有奖广告以示庆祝！！！",看插屏广告 ,41);
            拟态猫判断 += 1;
            saveData();
        }
        else if (JumaoScript.获得拟态猫数量() == 20 && 拟态猫判断 == 1)
        {
            JumaoScript.奖励窗口写入("恭喜您拥有20只猫娘, 猫娘乐园计划正式启动！ 快来看看系统喵喵为您准备的精美有奖广告参与建设吧！！！",看插屏广告 ,41);
            拟态猫判断 += 1;
            saveData();
        }
        else if (JumaoScript.获得拟态猫数量() == 30 && 拟态猫判断 == 2)
        {
            JumaoScript.奖励窗口写入("恭喜您拥有30只猫娘, 我们正在努力携手前行, 精美的有奖广告必不可缺！！！",看插屏广告  ,41);
            拟态猫判断 += 1;
            saveData();
        }
        else if (JumaoScript.获得拟态猫数量() == 40 && 拟态猫判断 == 3)
        {
            JumaoScript.奖励窗口写入("恭喜您拥有40只猫娘, 猫娘们太多啦！来看看系统喵喵为您准备的精美有奖广告, 把乐园扩大吧！！！",看插屏广告 ,41);
            拟态猫判断 += 1;
            saveData();
        }
        else if (JumaoScript.获得拟态猫数量() == 50 && 拟态猫判断 == 4)
        {
            JumaoScript.奖励窗口写入("恭喜您拥有50只猫娘, 太棒了, 我们已经形成了一个大家族, 系统喵喵决定一起观看精美的有奖广告！！！",看插屏广告 ,41);
            拟态猫判断 += 1;
            saveData();
        }
        else if (JumaoScript.获得拟态猫数量() == 60 && 拟态猫判断 == 5)
        {
            JumaoScript.奖励窗口写入("恭喜您拥有60只猫娘, 不行了, 系统喵喵撑不住了, 这已经是系统喵喵为您准备的, 最后的精美有奖广告了！！！",看插屏广告,41);
            拟态猫判断 += 1;
            saveData();
        }
			// These thresholds use greater-or-equal with a step counter and catch up one prompt
			// per pass, like the hours chain. The last one, 10000000000, is above int.MaxValue and
			// is a long literal.
			if (JumaoScript.mZhi.ziyuan >= 100000 && 资源数量 == 0)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 10 0000 + 的资源, 我们为您准备了村里最好的精美有奖广告！！！", 看插屏广告, 41);
            资源数量 += 1;
            saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 1000000 && 资源数量 == 1)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 100 0000 + 的资源, 再GKD,  我们已经成为百万富翁啦！ 系统喵喵为您准备了精美的有奖广告加快速度！！！", 看插屏广告, 36);
            资源数量 += 1;
            saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 5000000 && 资源数量 == 2)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 500 0000 + 的资源, 离千万富翁就差一步啦！ 系统喵喵为您准备了精美的有奖广告加快速度！！！", 看插屏广告, 41);
            资源数量 += 1;
            saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 10000000 && 资源数量 == 3)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 1000 0000 + 的资源, 虽然成为千万富翁了, 但是却养不起小猫娘呢, 系统喵喵为您准备了精美的有奖广告冲刺亿万！！！", 看插屏广告, 36);
            资源数量 += 1;
            saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 30000000 && 资源数量 == 4)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 3000 0000 + 的资源, 还差一半多呢！！！GKDGKD~~~, 系统喵喵为您准备了精美的有奖广告助力！！！", 看插屏广告, 41);
            资源数量 += 1;
            saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 60000000 && 资源数量 == 5)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 6000 0000 + 的资源, 不远了不远了, 我们马上就养得起橘猫啦！！系统喵喵为您准备了精美的有奖广告祝您发大财！！！", 看插屏广告, 36);
            资源数量 += 1;
             saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 100000000 && 资源数量 == 6)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 1 0000 0000 + 的资源, 终于到啦！！赶快升级一下大橘猫吧！ 系统喵喵为您准备了精美的有奖广告！！！", 看插屏广告, 41);
            资源数量 += 1;
            saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 150000000 && 资源数量 == 7)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 1 5000 0000 + 的资源, 哎呀, 系统喵喵已经蒙圈惹~~~, 只有一个为您准备的精美有奖广告啦！！！", 看插屏广告, 41);
            资源数量 += 1;
            saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 200000000 && 资源数量 == 8)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 2 0000 0000 + 的资源, 系统喵喵高兴极了, 长途跋涉、不远万里去为您准备了精美的有奖广告！！！", 看插屏广告, 41);
            资源数量 += 1;
            saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 300000000 && 资源数量 == 9)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 3 0000 0000 + 的资源, 现在, 精美的有奖广告都再像我们招手呢！", 看插屏广告, 41);
            资源数量 += 1;
            saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 400000000 && 资源数量 == 10)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 4 0000 0000 + 的资源, 有钱的感觉真好, 虽然大橘哗啦哗啦的就花没啦~, 系统喵喵准备了精美的有奖广告防止大橘挨饿！！！", 看插屏广告, 36);
            资源数量 += 1;
            saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 500000000 && 资源数量 == 11)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 5 0000 0000 + 的资源, 您就是我们的VIP玩家, 再接再厉！！！我们为此准备了精美的广告, 祝贺新VIP玩家诞生", 看插屏广告, 41);
            资源数量 += 1;
            saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 600000000 && 资源数量 == 12)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 6 0000 0000 + 的资源, VIP玩家加油！！我们为您准备了精美的有奖广告还有5条！！！",看插屏广告 ,41);
            资源数量 += 1;
            saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 700000000 && 资源数量 == 13)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 7 0000 0000 + 的资源, 我们的征途是猫娘世界！！！！！！！！",看插屏广告 ,41);
            资源数量 += 1;
            saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 800000000 && 资源数量 == 14)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 8 0000 0000 + 的资源, 我们的梦想是万物娘化！！！！！！！！", 看插屏广告, 41);
            资源数量 += 1;
            saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 1000000000 && 资源数量 == 15)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 10 0000 0000 + 的资源, 我们的愿望是每天都有精美的有奖广告看！！！！！！！！", 看插屏广告, 41);
            资源数量 += 1;
            saveData();
        }
        else if (JumaoScript.mZhi.ziyuan >= 10000000000 && 资源数量 == 16)
        {
            JumaoScript.奖励窗口写入("恭喜您获得了 100 0000 0000 + 的资源, 如果您看到了本条提示, 说明您已经成为了我们的高级VIP玩家！！！！系统喵喵高兴地都哭出来了呢！", 看插屏广告, 36);
            资源数量 += 1;
            saveData();
        }
        // These checks need an exact ad count (5, 15, 30, 50, 100). They are not else-if, but each
        // needs another count, so at most one of them fires in a tick.
        if (广告次数 == 5 && 广告数量 == 0)
        {
            JumaoScript.奖励窗口写入("恭喜您观看了5次精美的广告, 系统喵喵决定为您再次开放精美的广告增加到6次哦！ 我们一定要66的呢！",看插屏广告 ,41);
            广告数量 += 1;
            saveData();
        }
        if (广告次数 == 15 && 广告数量 == 1)
        {
            JumaoScript.奖励窗口写入("恭喜您观看了15次精美的广告, 系统喵喵决定您就是我们的超级VIP玩家了！！！",看插屏广告 ,41);
            广告数量 += 1;
            saveData();
        }
        if (广告次数 == 30 && 广告数量 == 2)
        {
            JumaoScript.奖励窗口写入("恭喜您观看了30次精美的广告, 神了！ 您就是传说中的神级VIP玩家！！！！！！",  看插屏广告, 41);
            广告数量 += 1;
             saveData();
        }
        if (广告次数 == 50 && 广告数量 == 3)
        { 
            JumaoScript.奖励窗口写入("恭喜您观看了50次精美的广告, 我不信我不信！ 有人能看到这条消息, 系统喵喵就把您的资源框装满！！！！！！！！！",看插屏广告 ,41);
            广告数量 += 1;
              saveData();
        }
        if (广告次数 == 100 && 广告数量 == 4)
        {
            JumaoScript.奖励窗口写入("恭喜您观看了100次精美的广告, 天呐！！！！！ 系统喵喵听阿木说, 如果有人能看到这条消息, 他就把下一部作品免费发布！！！！！！！！！！",看插屏广告 ,36);
            广告数量 += 1;
            saveData();
        }
	}
    /// <summary>
    /// Plays the invalid-action sound; the string is not used.
    /// </summary>
    public void systemHint(string str)
    {
        SoundManager.Instance.PlayEffect(SoundName.feifacaozuo, 1.0f);
    }
    /// <summary>
    /// Fills the three references the same way Start does, for callers that run before Start;
    /// references that are already set are kept.
    /// </summary>
    public void initMain() {
        if (jsonConfig == null)
        {
            jsonConfig = gameObject.GetComponent<JsonConfig>();
        }
        if (JumaoObj == null)
        {
            JumaoObj = GameObject.Find("Main_t").transform.Find("Main").transform.Find("jumao").gameObject;
        }
        if (JumaoScript == null)
        {
            JumaoScript = JumaoObj.GetComponent<Main_Jumao>();
        }
    }

    /// <summary>
    /// Runs after a finished ad. Every call adds one to the ad count and lowers 限制广告, then the type
    /// code picks the reward, and an unknown code only counts the ad. Afterwards the ready flag is
    /// cleared, the next ad is preloaded and everything is saved.
    /// </summary>
    public void 回调事件(byte type)
    {
        广告次数 += 1;
		限制广告-=1;
        if (type == 1||type==2||type==3||type==4||type==5||type==7)
        {
            JumaoScript.guanggaoJiangli();
    }
    if(type == 6)
        {
            // 增加2星 is called on the maoButton of ExampleScript.maoObj.
            GameObject.Find("Main Camera").GetComponent<ExampleScript>().maoObj.GetComponent<maoButton>().增加2星();
        }
        if (type == 8)
        {
            确认加次数();
            // Shows the new play count in the text under shezhi.
            GameObject.Find("shezhi").transform.Find("Content").transform.Find("otherGame").transform.Find("size").GetComponent<UnityEngine.UI.Text>().text = pkSize.ToString();
        }
        if (type == 9)
        {
            JumaoScript.确认停止移动();
        }
        if (type == 10)
        {
			
            // xiaohaojinru already saves; the store display is refreshed after it.
            xiaohaojinru();
            JumaoScript.syncStoreShow();
        }
        if (type == 11)
        {
            确认开启();
        }
        if(type == 12)
        {
            GameObject.Find("shezhi").GetComponent<mUIScript>().完成进化();
        }
        if (type == 13)
        {
				// The amount depends on 拟态 from 0 to 3. Any other 拟态 leaves it at 0, and the panel
				// still shows with 0.
				int jiang=0;
			if (JumaoScript.拟态==0)
            {
                jiang=6666666;
            }
            else if (JumaoScript.拟态==1)
            {
                jiang=66666666;
            }
            else if (JumaoScript.拟态==2)
            {
                jiang=233333333;
            }
            else if (JumaoScript.拟态==3)
            {
                jiang=666666666;
            }
                GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jiangli").gameObject.SetActive(true);
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jiangli").gameObject.GetComponent<Animator>().enabled=true;
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jiangli").gameObject.GetComponent<Animator>().Play("guanyuwomen");
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jangliguangbi").gameObject.SetActive(true);
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jiangli").transform.Find("Text").gameObject.GetComponent<Text>().text = jiang.ToString();
            // Only the two largest amounts, 233333333 and 666666666, switch the text to size 48.
            // The smaller ones keep whatever size the text had before, which can be 36 after a
            // type 14 reward.
            if (jiang > 100000000)
            {
                GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jiangli").transform.Find("Text").gameObject.GetComponent<Text>().fontSize = 48;
            }
            JumaoObj.GetComponent<MaoMoudle>().addFood(jiang);
        }
        if (type == 14)
        {
            // Held as long, since the value is above int.MaxValue.
            long jiang = 6666666666;
                GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jiangli").gameObject.SetActive(true);
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jiangli").gameObject.GetComponent<Animator>().enabled = true;
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jiangli").gameObject.GetComponent<Animator>().Play("guanyuwomen");
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jangliguangbi").gameObject.SetActive(true);
            GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jiangli").transform.Find("Text").gameObject.GetComponent<Text>().text = jiang.ToString();
			// This amount is always shown at size 36.
			GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jiangli").transform.Find("Text").gameObject.GetComponent<Text>().fontSize = 36;
            JumaoObj.GetComponent<MaoMoudle>().addFood(jiang);
        }

        // Runs for every code, after the reward.
        rewardIsReady = false;
        GameObject.Find("Main Camera").gameObject.GetComponent<ExampleScript>().PreloadAd();
        saveData();
    }
   /// <summary>
   /// Tutorial state machine on 主界面指引. It returns while Main_t is missing, 动画完毕 is false or
   /// jangliguangbi is active in the hierarchy. Steps 0 to 2 show panels 1 to 3 at once, and later
   /// steps wait for a condition on cats, ziyuan, level, mao count, 总收益 or 升阶窗口. Paired steps first
   /// show pointer panel 1 or 7, unless storeBack or shezhi is already open. Each shown panel sets
   /// 动画完毕 false, and each call starts at most one panel.
   /// </summary>
   public void 检测指引() {
	   
	   if(GameObject.Find("Main_t")==null){
		   return;
	   }
	    if (动画完毕 == false ||GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("jangliguangbi").gameObject.activeInHierarchy == true) {
            
            return;
        }
        if (主界面指引 == 0)
        {
            GameObject.Find("额外功能").transform.Find("1").gameObject.SetActive(true);

            GameObject.Find("额外功能").transform.Find("1").gameObject.GetComponent<upstarMask>().开始进入动画(this);
           
            主界面指引 += 1;
            动画完毕 = false;
           
        }else if (主界面指引 == 1)
        {
            GameObject.Find("额外功能").transform.Find("2").gameObject.SetActive(true);
            GameObject.Find("额外功能").transform.Find("2").gameObject.GetComponent<upstarMask>().开始进入动画(this);
            主界面指引 += 1;
            动画完毕 = false;

        }
        else if (主界面指引 == 2)
        {
            GameObject.Find("额外功能").transform.Find("3").gameObject.SetActive(true);
            GameObject.Find("额外功能").transform.Find("3").gameObject.GetComponent<upstarMask>().开始进入动画(this);
			主界面指引 += 1;
            动画完毕 = false;
            
        }
        else if (主界面指引 == 3 || 主界面指引 == 4)
        {
            // Counts free cats in baimaoList whose MaoMove.星级 is at least their MaoAward.type + 1,
            // and stops once three are found; two are enough to go on.
            int i = 0;
            for (int n = 0; n < JumaoScript.baimaoList.Count; n++)
            {
                Main_Jumao.MaoXinXi temp = (Main_Jumao.MaoXinXi)JumaoScript.baimaoList[n];
                if (temp.isExe == false)
                {
                    GameObject maoobj = temp.obj;
                    if (maoobj != null)
                    {
                        if (maoobj.GetComponent<MaoMove>().星级 >= maoobj.GetComponent<MaoAward>().type + 1)
                        {
                            i++;
                            if (i > 2)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            if (i >= 2)
            {
				// Steps 3 and 4: if storeBack is already active, step 3 is skipped and the counter
				// moves to 4, so panel 4 shows in the same call. Otherwise panel 1 with its
				// GameObject child is shown, and the call ends with the counter at 4.
				if(主界面指引==3){
					if (GameObject.Find("Main_t") == null)
                    {
                        return;
                    }
					 if (GameObject.Find("Main").transform.Find("Canvas").transform.Find("storeBack").gameObject.active == true)
                     {
                        主界面指引 += 1;
                     }
                    else
                    {
                        GameObject.Find("额外功能").transform.Find("1").gameObject.SetActive(true);
                        GameObject.Find("额外功能").transform.Find("1").gameObject.GetComponent<upstarMask>().开始进入动画(this);
                        GameObject.Find("额外功能").transform.Find("1").transform.Find("GameObject").gameObject.SetActive(true);
                        主界面指引 += 1;
                        动画完毕 = false;
                        return;
                    }
				}
				if(主界面指引==4){
					
                GameObject.Find("额外功能").transform.Find("4").gameObject.SetActive(true);
                GameObject.Find("额外功能").transform.Find("4").gameObject.GetComponent<upstarMask>().开始进入动画(this);
                    主界面指引 += 1;
                    动画完毕 = false;
				}
            }
        }
        else if (主界面指引 == 5 || 主界面指引 == 6)
        {
            // This pair waits for mZhi.ziyuan of at least 20000.
            if (JumaoScript.mZhi.ziyuan < 20000)
            {
                return;
            }
            else
            {

				if(主界面指引==5){
					 if (GameObject.Find("Main_t") == null)
                    {
                        return;
                    }
					 if (GameObject.Find("Main").transform.Find("Canvas").transform.Find("storeBack").gameObject.active == true)
                     {
                        主界面指引 += 1;
                     }
                    else
                    {
                        GameObject.Find("额外功能").transform.Find("1").gameObject.SetActive(true);
                        GameObject.Find("额外功能").transform.Find("1").gameObject.GetComponent<upstarMask>().开始进入动画(this);
                        GameObject.Find("额外功能").transform.Find("1").transform.Find("GameObject").gameObject.SetActive(true);
                        主界面指引 += 1;
                        动画完毕 = false;
                        return;
                    }
				}

                // Reached from step 6, or from step 5 in the same call when storeBack was already
                // active.
                GameObject.Find("额外功能").transform.Find("5").gameObject.SetActive(true);
                GameObject.Find("额外功能").transform.Find("5").gameObject.GetComponent<upstarMask>().开始进入动画(this);
                    主界面指引 += 1;
                    动画完毕 = false;
               
            }
        }
        else if (主界面指引 == 7 || 主界面指引 == 8)
        {
            // Works like steps 5 and 6, but waits for 50000 and shows panel 6 as the step's own
            // panel.
            if (JumaoScript.mZhi.ziyuan < 50000)
            {
                return;
            }
            else
            {
				if(主界面指引==7){
					 if (GameObject.Find("Main_t") == null)
                    {
                        return;
                    }
					 if (GameObject.Find("Main").transform.Find("Canvas").transform.Find("storeBack").gameObject.active == true)
                     {
                        主界面指引 += 1;
                     }
                    else
                    {
                        GameObject.Find("额外功能").transform.Find("1").gameObject.SetActive(true);
                        GameObject.Find("额外功能").transform.Find("1").gameObject.GetComponent<upstarMask>().开始进入动画(this);
                        GameObject.Find("额外功能").transform.Find("1").transform.Find("GameObject").gameObject.SetActive(true);
                        主界面指引 += 1;
                        动画完毕 = false;
                        return;
                    }
				}

                GameObject.Find("额外功能").transform.Find("6").gameObject.SetActive(true);
                GameObject.Find("额外功能").transform.Find("6").gameObject.GetComponent<upstarMask>().开始进入动画(this);
                    主界面指引 += 1;
                    动画完毕 = false;
            }
        }else if (主界面指引 == 9 || 主界面指引 == 10)
        {
            // Waits for a level of exactly 2; any other level, higher ones included, returns.
            if (getCurLevel().x != 2)
            {
                return;
            }
            else {
						if(主界面指引==9){
							
					if (GameObject.Find("Main_t") == null)
                    {
                        return;
                    }
					
                        // isopen 1 skips pointer panel 7, so panel 8 shows in this call.
                        if (GameObject.Find("Main").transform.Find("Canvas").transform.Find("shezhi").gameObject.GetComponent<mUIScript>().isopen==1)
                        {
                        主界面指引 += 1;
                    }
                        else
                        {
							
							GameObject.Find("额外功能").transform.Find("7").gameObject.SetActive(true);
							GameObject.Find("额外功能").transform.Find("7").gameObject.GetComponent<upstarMask>().开始进入动画(this);
							GameObject.Find("额外功能").transform.Find("7").transform.Find("GameObject").gameObject.SetActive(true);
                            主界面指引 += 1;
                            动画完毕 = false;
                            return;
                        }
						}

							GameObject.Find("额外功能").transform.Find("8").gameObject.SetActive(true);
							GameObject.Find("额外功能").transform.Find("8").gameObject.GetComponent<upstarMask>().开始进入动画(this);
							主界面指引 += 1;
							动画完毕 = false;
            }
        }
        else if (主界面指引 == 11) {
                // If auto days already exist, the counter moves on once here and can move on again
                // below in the same call. Without auto days it stays on step 11 while fewer than 10
                // cats exist.
                if (自动 != 0) {
                主界面指引 += 1;
            }
            // Needs mZhi.mao of at least 10 before panel 10.
            if (JumaoScript.mZhi.mao <10)
            {
                return;
            }
            else
            {
                GameObject.Find("额外功能").transform.Find("10").gameObject.SetActive(true);
                GameObject.Find("额外功能").transform.Find("10").gameObject.GetComponent<upstarMask>().开始进入动画(this);
                主界面指引 += 1;
                动画完毕 = false;
            }

            }
        else if (主界面指引 == 12)
        {
            // Needs 总收益 of at least 1.
            if (JumaoScript.总收益 < 1)
            {
                return;
            }
            else
            {
                GameObject.Find("额外功能").transform.Find("11").gameObject.SetActive(true);
                GameObject.Find("额外功能").transform.Find("11").gameObject.GetComponent<upstarMask>().开始进入动画(this);
                主界面指引 += 1;
                动画完毕 = false;
            }

        }
        else if (主界面指引 == 13)
        {
            // Waits until the shezhi mUIScript reports 升阶窗口.
            if (!GameObject.Find("shezhi").GetComponent<mUIScript>().升阶窗口)
            {
                return;
            }
            else
            {
                GameObject.Find("额外功能").transform.Find("12").gameObject.SetActive(true);
                GameObject.Find("额外功能").transform.Find("12").gameObject.GetComponent<upstarMask>().开始进入动画(this);
                主界面指引 += 1;
                动画完毕 = false;
            }
        }
        else if (主界面指引 == 14)
        {
            // One-time addFood of 1000000; the step counter moves on in the same call, so it is
            // not paid again.
            JumaoObj.gameObject.GetComponent<MaoMoudle>().addFood(1000000);
            GameObject.Find("额外功能").transform.Find("13").gameObject.SetActive(true);
            GameObject.Find("额外功能").transform.Find("13").gameObject.GetComponent<upstarMask>().开始进入动画(this);
            主界面指引 += 1;
            动画完毕 = false;
        }
        else if (主界面指引 == 15)
        {
            // No condition; it shows on the first pass after 动画完毕 is true again.
            GameObject.Find("额外功能").transform.Find("14").gameObject.SetActive(true);
            GameObject.Find("额外功能").transform.Find("14").gameObject.GetComponent<upstarMask>().开始进入动画(this);
            主界面指引 += 1;
            动画完毕 = false;
        }
        else if (主界面指引 == 16 || 主界面指引 == 17)
        {
            // Waits for a level of exactly 15. isopen 1 skips pointer panel 7 and shows panel 9 in
            // the same call.
            if (getCurLevel().x != 15)
            {
                return;
            }
            else
            {
                if (主界面指引 == 16)
                {
                    if (GameObject.Find("Main").transform.Find("Canvas").transform.Find("shezhi").gameObject.GetComponent<mUIScript>().isopen == 1)
                    {
                        主界面指引 += 1;
                    }
                    else
                    {

                        GameObject.Find("额外功能").transform.Find("7").gameObject.SetActive(true);
                        GameObject.Find("额外功能").transform.Find("7").gameObject.GetComponent<upstarMask>().开始进入动画(this);
                        GameObject.Find("额外功能").transform.Find("7").transform.Find("GameObject").gameObject.SetActive(true);
                        主界面指引 += 1;
                        动画完毕 = false;
                        return;
                    }
                }

                    GameObject.Find("额外功能").transform.Find("9").gameObject.SetActive(true);
                    GameObject.Find("额外功能").transform.Find("9").gameObject.GetComponent<upstarMask>().开始进入动画(this);
                    主界面指引 += 1;
                    动画完毕 = false;
            }
        }
    }

    /// <summary>
    /// Adds one day of auto mode and then toggles the white cat. If the white cat's auto
    /// flag was already on, this call turns it off.
    /// </summary>
    public void 增加自动出征1天()
    {
        // The day is added first, so 开启自动 passes its 自动 > 0 check instead of offering the ad.
        自动++;
        开启自动(1);
    }

}
