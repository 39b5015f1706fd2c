/*
 * Runs one launcher side of a timed score round; the same class serves the player and, with 对手
 * set, a computer opponent under 敌人. initGameStyle resets score, timer and mode and spawns the
 * opening balls. FixedUpdate then refills three charge slots and moves and fires for the opponent.
 * For the player it runs the tutorial hold, the countdown, the switch to a 15 second overtime once
 * mbfenshu is reached, and the win or loss check that calls jieSuan. shoot spends a charge slot
 * and 50 points per ball. Instances write each other's fields through scene lookups, and jieSuan
 * or backMain destroys the qiu container that initGameStyle creates.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 炮台系统
/// </summary>

public class shooterSystem : MonoBehaviour
{
    //加载时间
    public float jiazaishijian = 2;

    //子弹预设体数组
    public GameObject[] obj;
    public GameObject[] liziObj;

    //炸弹
    public GameObject kuosan;
    public GameObject hebing;

    //游戏模式1 为拖秋 2 为评分
    public int gameType;

    //得分
    public int fenshu = 0;
    /// <summary>
    /// Multiplier applied to every amount passed to addFenshu; initGameStyle resets it to 1, so an
    /// award of 30 adds 30.
    /// </summary>
    public int beishu;
    /// <summary>
    /// Index into obj for the prefab each shot spawns, also stored as that ball's liziSystem.type.
    /// </summary>
    public int curQiu = 0;

    //游戏时间
    public float gameTime;
    /// <summary>
    /// Timer origin. Before overtime the time left is jiazaishijian + gameTime - (Time.time -
    /// startTime); during overtime jiazaishijian is left out. initGameStyle, the overtime trigger
    /// and the last tutorial step restart it.
    /// </summary>
    public float startTime;

    //是否结算
    public bool isJiesuan = false;

    //是否可发射
    public bool isShoot;

    //结算分数
    public int jsfenshu = 0;
    /// <summary>
    /// Percent applied to the margin over the target in jieSuan; initGameStyle sets it to
    /// GameMain.getJSbeishu() + 100.
    /// </summary>
    public int jsbeishu = 0;
    //目标分数
    public int mbfenshu = 0;

    //子弹预设体
    public GameObject qiu;

    //游戏管理器
    public GameObject GM;
    /// <summary>
    /// Score panel found in initInstance; sysnDanyao fills the three paodan images under it.
    /// </summary>
    private GameObject Fenshu;

    //系统音源
    public AudioSource sysMe;
    public float musicValue;

    //弹药数量x z y
    public Vector3 shootXZ;

    //超时了吗
    public bool chaoshi = false;
    public bool playKey = true;
    /// <summary>
    /// Countdown beep state: 3 before any beep, dropping by one per beep in overGamePlay; only
    /// initGameStyle puts it back to 3.
    /// </summary>
    public short overTimePlay = 3;

    //锁否
    bool suo = false;

    //是否在新手引导中
    bool isXinshou;
    //是否是对手
    public bool 对手;
    /// <summary>
    /// Opponent only: Time.time after which it fires again.
    /// </summary>
    public float preShoot;
    /// <summary>
    /// Opponent only: slider value the aim drifts toward at 0.01 per FixedUpdate; 正负 true means the
    /// value rises.
    /// </summary>
    public float move;
    public bool 正负;
    public bool 控制;
    /// <summary>
    /// Opponent only: Time.time after which a new move target is drawn.
    /// </summary>
    public float preTime;
    /// <summary>
    /// Run counts for the opponent's aim: x counts downward moves and y upward ones, each reset to
    /// 0 when the other direction is taken.
    /// </summary>
    public Vector2 连续;

    /// <summary>
    /// Added to each charge slot per FixedUpdate. From 0 a slot needs 67 steps to pass 1 (66 ×
    /// 0.015 = 0.99, 67 × 0.015 = 1.005). It stops growing at about 1.035, because 1.005 and 1.02
    /// are still at or below 1.03.
    /// </summary>
    public float huifuNum = 0.015f;

    /// <summary>
    /// Copied to every ball spawned here; when false the ball's TrailRenderer is switched on.
    /// </summary>
    public bool 效果 = true;

    /// <summary>
    /// Fills the charge slots, sets the load time to 1 second, disables the result animator and
    /// finds the scene references; the round itself starts in initGameStyle.
    /// </summary>
    void Start()
    {
        shootXZ = new Vector3(1, 1, 1);
        isShoot = true;
        musicValue = 1f;
        jiazaishijian = 1f;
        chaoshi = false;
        GameObject.Find("jiesuan").GetComponent<Animator>().enabled = false;
        initInstance();
        isXinshou = false;
    }

    //初始化实例
    public void initInstance()
    {
        // GameObject.Find only sees active objects, so bg_map and Tanqiu_t must be active whenever
        // this runs.
        GM = GameObject.Find("bg_map");
        Fenshu = GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("Canvas").transform.Find("fenshu").gameObject;
        playKey = true;
    }

    void Update()
    {
        // The key release is polled once a frame; the opponent doesn't read the keyboard.
        if (对手 == false && Input.GetKeyUp(KeyCode.Z))
        {
            shoot();
        }
    }

    public void FixedUpdate()
    {
        // The opponent returns before the tutorial, timer and display code, so only the
        // player's instance judges the round end.
        if(对手==true){
            if(Time.time>preShoot){
                // Fires at random gaps of 0.2 to 0.5 seconds; shoot still applies its own charge,
                // score and time checks.
                preShoot = Time.time + Random.Range(0.2f,0.5f);
                shoot();
            }
            if(Time.time > preTime){
                // The aim target moves by up to 1 slider unit. 连续.x and 连续.y count moves in a row
                // in each direction, so no more than 3 go the same way. When 连续.y is at 3 and the
                // draw is 50 or less, neither branch runs and the old target is kept.
                if(Random.Range(0,100)>50 && 连续.x<3){
                    正负 = false;
                    move = GameObject.Find("敌人").transform.Find("xian").GetComponent<zhizhen>().slider.value - Random.Range(0f,1f);
                    连续.x++;
                    连续.y = 0;
                }else if(连续.y < 3){
                    正负 = true;
                    move = GameObject.Find("敌人").transform.Find("xian").GetComponent<zhizhen>().slider.value + Random.Range(0f,1f);
                    连续.x = 0;
                    连续.y ++;
                }
                preTime = Time.time + Random.Range(0.1f,1.5f);
            }
            // The slider steps 0.01 per FixedUpdate toward move and halts once it passes it, e.g.
            // going from 0.30 toward 0.45 takes about 15 steps.
            if(正负 && GameObject.Find("敌人").transform.Find("xian").GetComponent<zhizhen>().slider.value < move){
                    GameObject.Find("敌人").transform.Find("xian").GetComponent<zhizhen>().slider.value += 0.01f;
                }
            if(!正负 && GameObject.Find("敌人").transform.Find("xian").GetComponent<zhizhen>().slider.value > move){
                GameObject.Find("敌人").transform.Find("xian").GetComponent<zhizhen>().slider.value -= 0.01f;
            }
            // The opponent refills its slots too, but sysnDanyao returns early for it, so no UI
            // changes.
            huifuDanyao();
            // When the opponent reaches the target first, overtime starts on both sides. The
            // player instance under mao gets 15 seconds, chaoshi and a fresh startTime, so the
            // player's own trigger below stays off.
            if(fenshu>=mbfenshu&&chaoshi==false){
               chaoshi=true;
               SoundManager.Instance.PlayEffect(SoundName.lingdang,1f);
               startTime = Time.time;
               GameObject.Find("Tanqiu").transform.Find("mao").GetComponent<shooterSystem>().gameTime=15;
               GameObject.Find("Tanqiu").transform.Find("mao").GetComponent<shooterSystem>().chaoshi=true;
               GameObject.Find("Tanqiu").transform.Find("mao").GetComponent<shooterSystem>().startTime=Time.time;
           }
           return;
        }
        // First run only: a tishi[1] of 0 starts the tutorial, marks it seen and saves. isXinshou
        // then holds both end checks until openTishi2(19) clears it.
        if (GM.GetComponent<GameMain>().tishi[1] == 0)
        {
            isXinshou = true;
            GM.GetComponent<GameMain>().tishi[1] = 1;
            GameObject.Find("tishi").transform.Find("1").gameObject.SetActive(true);
            GameObject.Find("tishi").transform.Find("Image").gameObject.SetActive(true);

            GM.GetComponent<GameMain>().saveData();
        }
        // Normal end: the full time plus jiazaishijian ran out and nobody reached mbfenshu, so the
        // round is a loss in either mode. With gameTime 60 and jiazaishijian 1 this fires 61
        // seconds after startTime.
        if (Time.time - startTime >= gameTime + jiazaishijian&&isJiesuan == false && chaoshi == false&&isXinshou==false)
        {
            // Both instances stop firing before settlement.
            isShoot = false;
            GameObject.Find("Tanqiu").transform.Find("敌人").GetComponent<shooterSystem>().isShoot = false;
            jieSuan(0);
        }
        //未结算 true isXinshou 未引导
        if (Time.time - startTime >= gameTime && isJiesuan == false && chaoshi == true&&isXinshou==false)
        {
            isShoot = false;
            GameObject.Find("Tanqiu").transform.Find("敌人").GetComponent<shooterSystem>().isShoot = false;
            // && binds tighter than ||. Mode 1 loses when the score is still below mbfenshu, and
            // mode 2 loses when the opponent's score is higher, so a tie in mode 2 is a win. This
            // overtime check waits for gameTime only, without jiazaishijian.
            if (mbfenshu > fenshu && gameType == 1 || GameObject.Find("Tanqiu").transform.Find("敌人").GetComponent<shooterSystem>().fenshu > fenshu && gameType == 2)
            {
                jieSuan(0);
            }
            else
            {
                jieSuan(1);
            }
            //判定输赢
        }

        // The int cast truncates toward zero, so the display never goes negative. With gameTime
        // 60, jiazaishijian 1 and 10.4 seconds elapsed it shows 50.
        if ((int)(jiazaishijian + gameTime - (Time.time - startTime)) <= 0)
        {
            GameObject.Find("time").GetComponent<Text>().text = ((0) + "");
        }
        else
        {

            if (chaoshi == false)
            {
                GameObject.Find("time").GetComponent<Text>().text = ((int)(jiazaishijian + gameTime - (Time.time - startTime)) + "");
            }
            else
            {
                GameObject.Find("time").GetComponent<Text>().text = ((int)(gameTime - (Time.time - startTime)) + "");
            }
        }
        // Reaching the target starts a 15 second overtime only once; setting chaoshi moves the end
        // check over to the second condition above.
        if (fenshu >= mbfenshu && chaoshi == false)
        {
            chaoshi = true;
            SoundManager.Instance.PlayEffect(SoundName.lingdang, 1f);
            startTime = Time.time;
            gameTime = 15;
        }
        overGamePlay();
        //恢复弹药
        huifuDanyao();
    }

    //游戏结束的倒计时
    public void overGamePlay()
    {
        // Each step fires only when the state matches, so every beep plays once per round although
        // FixedUpdate calls this many times while the truncated value stays at 2, 1 or 0. The
        // count includes jiazaishijian even in overtime.
        if ((int)(jiazaishijian + gameTime - (Time.time - startTime)) == 2 && overTimePlay == 3)
        {
            overTimePlay = 2;
            SoundManager.Instance.PlayEffect(SoundName.daojishi, 1f);

        }
        if ((int)(jiazaishijian + gameTime - (Time.time - startTime)) == 1 && overTimePlay == 2)
        {
            overTimePlay = 1;
            SoundManager.Instance.PlayEffect(SoundName.daojishi, 1f);
        }
        if ((int)(jiazaishijian + gameTime - (Time.time - startTime)) == 0 && overTimePlay == 1)
        {
            overTimePlay = 0;
            SoundManager.Instance.PlayEffect(SoundName.daojishi, 1f);
        }
    }

    /// <summary>
    /// Does the same as setGameTime; since the time left is recomputed every FixedUpdate, the new
    /// value counts from the next step.
    /// </summary>
    public void setTime(float time)
    {
        gameTime = time;
    }

    //效果开关--------------------------------------------------------------
    public void 效果控制(bool init = false)
    {
        // With init false this flips 效果 and shows the label for the new state. With init true it
        // only redraws the label to match the current state. Either way the opponent's copy is
        // synced afterward.
        if (效果 == true)
        {
            if (init == false)
            {
                GameObject.Find("Tanqiu").transform.Find("Canvas").transform.Find("shezhi").transform.Find("效果").transform.Find("Text").GetComponent<Text>().text = "关";
                效果 = false;

            }
            else
            {
                GameObject.Find("Tanqiu").transform.Find("Canvas").transform.Find("shezhi").transform.Find("效果").transform.Find("Text").GetComponent<Text>().text = "开";
            }
        }
        else
        {
            if (init == false)
            {
                GameObject.Find("Tanqiu").transform.Find("Canvas").transform.Find("shezhi").transform.Find("效果").transform.Find("Text").GetComponent<Text>().text = "开";
                效果 = true;
            }
            else
            {
                GameObject.Find("Tanqiu").transform.Find("Canvas").transform.Find("shezhi").transform.Find("效果").transform.Find("Text").GetComponent<Text>().text = "关";
            }
        }
        GameObject.Find("Tanqiu").transform.Find("敌人").GetComponent<shooterSystem>().效果 = 效果;
    }


    //--------------------------------------------------------------
    //对战信息初始化
    public void initGameStyle()
    {
        // The opponent gets 500 points and 60 seconds but skips camera, UI, balls and mode setup;
        // its mbfenshu stays whatever the player copied in before this call.
        if(对手==true){
            initInstance();
            isShoot = true;
            fenshu = 500;
            beishu = 1;
            suo = false;
            isJiesuan = false;
            chaoshi = false;
            startTime = Time.time;
            gameTime = 60;
            shootXZ = new Vector3(1, 1, 1);
        }else{
        // Taller screens enlarge the camera instead of changing the canvas match, e.g. a height of
        // 2400 gives 5 + 480 × 0.00266 ≈ 6.28. The previous size is kept in cameraSize first.
        if (Screen.height > 1920)
        {
            cameraSize = GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize;
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = (5 + (Screen.height - 1920) * 0.00266f);
        }
        else
        {
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("Canvas").GetComponent<UnityEngine.UI.CanvasScaler>().matchWidthOrHeight = 1;
        }
        initInstance();
        isShoot = true;
        isJiesuan = false;
        chaoshi = false;
        startTime = Time.time;
        // Mode 1 starts at 200, enough for four shots of 50; mode 2 raises it to 500 below.
        fenshu = 200;
        beishu = 1;
        suo = false;

        sysnXianshi();
        // A new container named qiu holds every ball; shoot and baozha find it by that name, and
        // jieSuan and backMain destroy it together with its children.
        qiu = new GameObject("qiu");
        qiu.transform.SetParent(GameObject.Find("Tanqiu").transform);
        jsbeishu = GM.GetComponent<GameMain>().getJSbeishu() + 100;
        //跟新音量
        GameObject.Find("yinyue").GetComponent<Slider>().value = GameObject.Find("bg_map").GetComponent<AudioSource>().volume;
        GameObject.Find("jiesuan").GetComponent<Animator>().enabled = false;
        shootXZ = new Vector3(1, 1, 1);


        closeShezhi();       //关闭设置界面
        overTimePlay = 3;   //倒计时设置为开始时候的3

        //游戏模式选择
        if (gameType == 1)
        {
            gameTime = 180;
            type1Init();
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("Canvas").transform.Find("mubiao2").gameObject.SetActive(false);
        }else if(gameType==2){
            type2Init();
            fenshu = 500;
            gameTime = 60;
            // The target is copied before the opponent is enabled. 对手 is set before its
            // initGameStyle call, so that call takes the opponent branch instead of this one.
            GameObject.Find("Tanqiu").transform.Find("敌人").GetComponent<shooterSystem>().mbfenshu = mbfenshu;
            GameObject.Find("Tanqiu").transform.Find("敌人").gameObject.SetActive(true);
            GameObject.Find("Tanqiu").transform.Find("敌人").gameObject.GetComponent<shooterSystem>().对手 = true;
            GameObject.Find("Tanqiu").transform.Find("敌人").gameObject.GetComponent<shooterSystem>().initGameStyle();
            GameObject.Find("Tanqiu").transform.Find("敌人").GetComponent<shooterSystem>().效果 = 效果;
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("敌人").transform.localPosition = new Vector3(0.16f,3.7f);
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("敌人").transform.rotation = Quaternion.identity;
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("Canvas").transform.Find("mubiao2").gameObject.SetActive(true);
        }
        //创建子弹
        int rand = Random.Range(5,10);
        //创建随机种子
        int type1 = 0;
        // The integer Random.Range excludes its upper bound, so 5 to 9 balls appear. The first
        // uses prefab 0 and the rest 0 to 3, so obj needs at least four entries.
        for (int i = 0; i < rand; i++)
        {
            GameObject ob = Instantiate(obj[type1], new Vector3(Random.Range(-2, 2f), Random.Range(-2, 3f)), new Quaternion());
            //设置父对象
            ob.transform.SetParent(GameObject.Find("qiu").gameObject.transform);
            //添加力
            ob.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-5, 5), Random.Range(-5, 5)), ForceMode2D.Force);
            //设置颜色
            ob.GetComponent<liziSystem>().type = type1;
            //设置效果
            ob.GetComponent<liziSystem>().效果 = 效果;
            if (效果 == false)
            {
                ob.GetComponent<TrailRenderer>().enabled = true;
            }
            sysnXianshi();
            type1 = Random.Range(0, 4);
        }
        //转换位置
        GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("mao").transform.localPosition = new Vector3(0, -1.6f);
        // Puts the player's launcher at the portrait spot that shuping also uses; 效果控制(true) then
        // redraws the effects label without toggling it.
        GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("mao").transform.rotation = new Quaternion(0, 0, 180, 0);
        效果控制(true);
        }
    }
    /// <summary>
    /// Scatters 9 to 17 balls within 1.5 units of pos with forces up to 100 per axis; type true
    /// marks them as the opponent's through child 2, otherwise child 1. The 效果 parameter hides the
    /// field, so trails follow the caller's value.
    /// </summary>
    public void baozha(Vector3 pos,bool type=false,bool 效果=true)
    {
        int rand = Random.Range(9, 18);
        //创建随机种子
        int type1 = 0;
        for (int i = 0; i < rand; i++)
        {
            GameObject ob = Instantiate(obj[type1], new Vector3(pos.x+Random.Range(-1.5f, 1.5f), pos.y+Random.Range(-1.5f, 1.5f)), new Quaternion());
            //设置父对象
            ob.transform.SetParent(GameObject.Find("qiu").gameObject.transform);
            //添加力
            ob.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-100, 100), Random.Range(-100, 100)), ForceMode2D.Force);
            //设置颜色
            ob.GetComponent<liziSystem>().type = type1;
            if(type){
                ob.GetComponent<liziSystem>().对手 = true;
                ob.transform.Find("2").gameObject.SetActive(true);
            }else{
                ob.transform.Find("1").gameObject.SetActive(true);
            }
            if (效果 == false)
            {
                ob.GetComponent<TrailRenderer>().enabled = true;
            }
            sysnXianshi();
            type1 = Random.Range(0, 4);
        }
    }

    
    //模式1初始化
    public void type1Init()
    {
        //播放背景音乐
        SoundManager.Instance.PlayBGM(SoundName.tanqiubeijing, 1f);
    }
    public void type2Init()
    {
        SoundManager.Instance.PlayBGM(SoundName.tanqiubeijing2, 1f);
    }
    

    //增加分数
    public void addFenshu(int num)
    {
        // Scales by beishu and refreshes the labels at once.
        fenshu += num * beishu;
        sysnXianshi();
    }

    //同步显示
    public void sysnXianshi()
    {
        // The opponent's score goes to the mubiao2 label; the player's instance writes its score
        // and the target.
        if(对手==true){
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("Canvas").Find("mubiao2").GetComponent<UnityEngine.UI.Text>().text=fenshu.ToString();
        }else{
        GameObject.Find("fenshu").GetComponent<UnityEngine.UI.Text>().text = fenshu + "";
        //设置目标
        GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("Canvas").Find("mubiao").GetComponent<UnityEngine.UI.Text>().text = mbfenshu + "";
        }
    }

    //发射子弹
    public void shoot()
    {
        // isFashe runs first and empties a slot when one is full, so a shot then refused by
        // isShoot or the score check still uses up that slot.
        if (isFashe() == false)
        {
            return;
        }
        if (isShoot == false)
        {
            return;
        }
        // Each shot costs 50 points, so any score below 50 cannot fire.
        if (fenshu - 50 < 0)
        {
            return;
        }
        //创建子弹
        Vector3 begin = gameObject.transform.position;
        GameObject ob = Instantiate(obj[curQiu], begin, new Quaternion());
        //设置父对象
        ob.transform.SetParent(GameObject.Find("qiu").gameObject.transform);
        //获取目标位置
        Vector3 mubiao = gameObject.transform.Find("xian").gameObject.transform.Find("mubiao").transform.position;
        //计算路径
        Vector3 zhixiang = mubiao - begin;

        // Atan2 takes dx first, giving the angle from the +y axis; sin and cos rebuild a unit
        // direction. A target straight above gives (0, 1) and one level to the right gives (1, 0),
        // so the push is always 100 regardless of distance.
        float angle = Mathf.Atan2((mubiao.x - begin.x), (mubiao.y - begin.y));
        zhixiang.y = Mathf.Cos(angle);
        zhixiang.x = Mathf.Sin(angle);

        //减少分数
        fenshu = fenshu - 50;

        
        //加速运动
        ob.GetComponent<liziSystem>().效果 = 效果;
        // Child 2 marks an opponent ball, child 1 a player ball.
        if(对手==true){
            ob.transform.Find("2").gameObject.SetActive(true);
            ob.GetComponent<liziSystem>().对手 = true;
        }else{
            ob.transform.Find("1").gameObject.SetActive(true);
        }
        if (效果 == false)
        {
            ob.GetComponent<TrailRenderer>().enabled = true;
        }
        ob.GetComponent<Rigidbody2D>().AddForce(new Vector2(zhixiang.x * 100f, zhixiang.y * 100f), ForceMode2D.Force);
        //设置颜色
        ob.GetComponent<liziSystem>().type = curQiu;
        
        //同步显示
        sysnXianshi();
        // Only the player's shots play the firing sound.
        if (对手 == false)
        {
            SoundManager.Instance.PlayEffect(SoundName.fashe, 1f);
        }
    }


    //恢复子弹
    public void huifuDanyao()
    {
        // Each slot below 1.03 gains huifuNum per call, so a full slot settles just above 1 and
        // isFashe's >= 1 test stays true until that slot is used.
        if (shootXZ.x <= 1.03f)
        {
            shootXZ.x = shootXZ.x + huifuNum;
        }
        if (shootXZ.y <= 1.03f)
        {
            shootXZ.y = shootXZ.y + huifuNum;
        }
        if (shootXZ.z <= 1.03f)
        {
            shootXZ.z = shootXZ.z + huifuNum;
        }
        sysnDanyao();
    }

    //是否发射判定
    public bool isFashe()
    {
        bool flage = false;
        // Shooting closes 2 seconds before gameTime ends, without jiazaishijian: with gameTime 60
        // shots stop 58 seconds in, while the round ends at 61. The player also gets the clock
        // icon.
        if (Time.time - startTime >= gameTime - 2)
        {
            if (对手 == false)
            {
                GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("Canvas").transform.Find("shoot").transform.Find("clock").gameObject.SetActive(true);
            }
            return false;
        }
        // Slots are tried in x, y, z order and the first full one is emptied, so three full slots
        // allow three quick shots and each then waits for its own refill.
        if (shootXZ.x >= 1)
        {
            shootXZ.x = 0;
            return true;
        }
        if (shootXZ.y >= 1)
        {
            shootXZ.y = 0;
            return true;
        }
        if (shootXZ.z >= 1)
        {
            shootXZ.z = 0;
            return true;
        }
        // Reaching here means no slot was full; flage is never changed, so the result is false.
        sysnDanyao();
        return flage;
    }

    public void sysnDanyao()
    {
        // Only the player's instance has charge images to update.
        if (对手 == true)
        {
            return;
        }
        Fenshu.transform.Find("paodan1").GetComponent<Image>().fillAmount = shootXZ.x;
        Fenshu.transform.Find("paodan2").GetComponent<Image>().fillAmount = shootXZ.y;
        Fenshu.transform.Find("paodan3").GetComponent<Image>().fillAmount = shootXZ.z;
    }

    //结算-0失败 1 成功
    public void jieSuan(int type)
    {
        // jiangli stays 0 for any type other than 0 or 1.
        int jiangli = 0;
        closeShezhi();
        GameObject temp = GameObject.Find("jiesuanshuliang").gameObject;
        GameObject.Find("jiesuan").GetComponent<Animator>().enabled = true;
        GameObject.Find("jiesuan").GetComponent<Animator>().Play("Normal");

        if (gameType == 2)
        {
            // In mode 2 the percent gains 50 points before the outcome is chosen, so it also
            // feeds the win formula below. jsbeishu is only reset in initGameStyle, so it must be
            // re-initialised before each round.
            jsbeishu = jsbeishu + 50;
            GameObject.Find("Tanqiu").transform.Find("敌人").gameObject.SetActive(false);
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("Canvas").transform.Find("mubiao2").gameObject.SetActive(false);
        }

        if (type == 1)
        {
            SoundManager.Instance.PlayEffect(SoundName.shengli, 1f);
            GameObject.Find("jiesuan").transform.Find("mianban").transform.Find("chenggong").gameObject.SetActive(true);
            GameObject.Find("jiesuan").transform.Find("mianban").transform.Find("shibai").gameObject.SetActive(false);
            // Win reward: the target plus the margin scaled by jsbeishu percent, truncated, e.g.
            // mbfenshu 1000, fenshu 1300 and jsbeishu 120 give 1000 + 300 × 1.2 = 1360.
            jiangli = (int)(mbfenshu + (fenshu - mbfenshu) * ((float)jsbeishu / 100.0f));
        }
        // Once set, neither end check in FixedUpdate settles the round again.
        isJiesuan = true;
        if (type == 0)
        {
            SoundManager.Instance.PlayEffect(SoundName.shibai, 1f);
            GameObject.Find("jiesuan").transform.Find("mianban").transform.Find("chenggong").gameObject.SetActive(false);
            GameObject.Find("jiesuan").transform.Find("mianban").transform.Find("shibai").gameObject.SetActive(true);
            jsbeishu = 60;
            // A loss always uses 60 percent: the shortfall counts at 60 percent, e.g. mbfenshu 1000
            // and fenshu 400 give 1000 - 600 × 0.6 = 640, below the target.
            jiangli = (int)((fenshu - mbfenshu) * ((float)jsbeishu / 100.0f)) + mbfenshu;
        }
        // The labels show the margin, percent, target and reward. The reward is then handed to
        // GameMain, and mode 1 also calls addGameSize.
        temp.transform.Find("zongfen").GetComponent<Text>().text = ((fenshu - mbfenshu) + "");
        temp.transform.Find("baifenbi").GetComponent<Text>().text = (jsbeishu + "");
        temp.transform.Find("shuliang").GetComponent<Text>().text = (mbfenshu + "");
        temp.transform.Find("jiesuanfenshu").GetComponent<Text>().text = jiangli + "";
        //记录奖励
        GM.GetComponent<GameMain>().getAward = jiangli;
        //播放背景音乐
        SoundManager.Instance.PlayBGM(SoundName.jiesuan, 1f);

        if (gameType == 1)
        {
            GM.GetComponent<GameMain>().addGameSize();
        }

        //隐藏时钟
        GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("Canvas").transform.Find("shoot").transform.Find("clock").gameObject.SetActive(false);
        //清除临时变量
        Destroy(qiu);
        // Restores the camera for tall screens, e.g. a height of 2400 gives 5 + 480 × 0.0019545 ≈
        // 5.94; shorter screens return to 5.
        if (Screen.height >= 1920)
        {

            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = (5 + (Screen.height - 1920) * 0.0019545f);
        }
        else
        {
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5f;
        }
    }

    //返回游戏主界面
    public void backMain()
    {
        // Settings are closed only when their backdrop is showing. The result animation is then
        // rewound to frame 0 and applied with Update(0) before the animator is disabled, leaving
        // the panel in its starting pose.
        if (GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("Canvas").transform.Find("shezhiback").gameObject.active)
        {
            closeShezhi();
        }

        GameObject.Find("jiesuan").GetComponent<Animator>().Play("Normal", -1, 0);
        GameObject.Find("jiesuan").GetComponent<Animator>().Update(0);
        GameObject.Find("jiesuan").GetComponent<Animator>().enabled = false;
        // Hands control to GameMain with 2 and false, then hides the opponent and its score label
        // as jieSuan does in mode 2.
        GameObject.Find("bg_map").GetComponent<GameMain>().jiazaijiemian(2, false);
        GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("敌人").gameObject.SetActive(false);
        GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("Canvas").transform.Find("mubiao2").gameObject.SetActive(false);
        if(Screen.height >= 1920){
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = (5 + (Screen.height - 1920) * 0.0019545f);
        }else{
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5f;
        }
        //清除临时变量
        Destroy(qiu);
    }

    //设置游戏时间
    public void setGameTime(float time)
    {
        gameTime = time;
    }

    /// <summary>
    /// Open and close share the shezhi animator and toggle the shezhiback backdrop, which backMain
    /// checks to tell whether settings are open.
    /// </summary>
    public void openShezhi()
    {
        GameObject.Find("shezhi").GetComponent<Animator>().enabled = true;
        GameObject.Find("shezhi").GetComponent<Animator>().Play("shezhimianbanAnima");
        GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("Canvas").transform.Find("shezhiback").gameObject.SetActive(true);
        SoundManager.Instance.PlayEffect(SoundName.zhanting, 1f);
    }
    public void closeShezhi()
    {
        GameObject.Find("shezhi").GetComponent<Animator>().enabled = true;
        GameObject.Find("shezhi").GetComponent<Animator>().Play("shezhimianbandaobo");
        GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("Canvas").transform.Find("shezhiback").gameObject.SetActive(false);
    }


    //音量控制
    public void yinlianggaibian()
    {
        // One slider sets both the music and the effects volume.
        SoundManager.Instance.m_ASBGM.volume = GameObject.Find("yinyue").GetComponent<Slider>().value;
        SoundManager.Instance.m_ASEffect.volume = GameObject.Find("yinyue").GetComponent<Slider>().value;
    }

    //横竖屏

    //全局变量
    public float cameraSize;
    /// <summary>
    /// suo blocks repeats because Rotate is relative: a second call would turn the launchers
    /// another -90 degrees. shuping undoes this with +90 and the portrait positions.
    /// </summary>
    public void hengping()
    {
        if (suo == false)
        {
            if(gameType==2){
                GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("敌人").transform.localPosition = new Vector3(2.35f, 1.4f);
                GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("敌人").transform.Rotate(new Vector3(0, 0, -90));
            }
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("mao").transform.localPosition = new Vector3(-2, 1.4f);
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("mao").transform.Rotate(new Vector3(0, 0, -90));
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("Canvas").GetComponent<Animator>().Play("genghuan2");
            suo = true;
        }
    }

    public void shuping()
    {
        if (suo == true)
        {
            if(gameType==2){
                GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("敌人").transform.localPosition = new Vector3(0.16f,3.7f);
                GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("敌人").transform.Rotate(new Vector3(0, 0, 90));
            }
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("mao").transform.localPosition = new Vector3(0, -1.6f);
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("mao").transform.Rotate(new Vector3(0, 0, 90));
            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").transform.Find("Canvas").GetComponent<Animator>().Play("genghuan1");
            suo = false;
        }
    }

    //点击关闭回调
    public void openTishi2(int type)
    {

        // Tutorial steps are children named by number. Closing step type shows type + 1, except
        // step 19, which is last; it restarts the round timer and clears isXinshou, so round time
        // counts from here. Steps 10 and 12 also open and close settings.
        if (type == 19){
            startTime=Time.time;
            isXinshou = false;
            GameObject.Find("tishi").transform.Find("Image").gameObject.SetActive(false);
            SoundManager.Instance.PlayEffect(SoundName.jiazaiwancheng, 1f);
        }
        if (type == 10)
        {
            openShezhi();
        }
        if (type == 12)
        {
            closeShezhi();
        }
        //隐藏当前
        GameObject.Find("tishi").transform.Find(type + "").gameObject.SetActive(false);
        if(type!=19){
        //显示下一个
        GameObject.Find("tishi").transform.Find((type + 1) + "").gameObject.SetActive(true);
        }
        SoundManager.Instance.PlayEffect(SoundName.click, 1f);

    }


}
