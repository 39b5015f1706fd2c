/*
 * Lets the player press and hold a cat to feed it experience. While the button is held over the
 * cat, the cat is dragged toward the pointer, every cat stops moving, and this cat's experience
 * ring is created from a template and faded in on the canvas. Roughly every 0.0185 seconds while
 * held, Update refreshes the ring fill, checks the feeding cost against resources and spawns an
 * eating effect whose callback adds experience through Main_Jumao. A release stops feeding, fades
 * the ring out, saves and resumes cat movement, and two releases within a second open the upgrade
 * panel for a full-star cat.
 */
using UnityEngine;
using UnityEngine.UI;

public class maoButton : MonoBehaviour
{
    public GameObject jumao;
    /// <summary>
    /// True while the button is held on this cat; it gates dragging, feeding ticks and the ring
    /// fade-in in FixedUpdate.
    /// </summary>
    public bool 是否持续;
    /// <summary>
    /// Time of the last feeding tick, used to space ticks about 0.0185 seconds apart.
    /// </summary>
    private float pre;
    public Vector2 initScale;
    private Vector2 maxScale;
    private float upScale;
    public GameObject 经验条;
    /// <summary>
    /// Set on release so FixedUpdate keeps fading the ring out; only a new press clears it.
    /// </summary>
    private bool bianxiao;
    private GameMain GMmanager;
    /// <summary>
    /// This cat's own ring, cloned from the 经验条 template on the first press; Update does nothing
    /// while it is null.
    /// </summary>
    public GameObject m经验条;
    public GameObject 食用效果;
    private Vector3 screenPosition; //ScreenPosition为目标点在屏幕上的位置
    private Vector3 mousePositionOnScreen;
    private Vector3 mousePositionInWorld;//mousePositionInWorld为最终返回的Vector3

    public GameObject 升星;
    /// <summary>
    /// When true, a press no longer starts dragging, and the fade-out destroys the ring once its
    /// alpha is 0.1 or less.
    /// </summary>
    public bool 终结;
    /// <summary>
    /// When false, dragging, feeding and press handling are skipped, but a release seen in Update
    /// still calls 鼠标抬起.
    /// </summary>
    public bool type;

    /// <summary>
    /// Counts releases on this cat; 双击计数时间 holds the time of the last one.
    /// </summary>
    public short 双击计数; //双击事件
    public float 双击计数时间;
    /// <summary>
    /// Earliest time the eating sound may play again.
    /// </summary>
    private float maobuttonbgm;


    void Start()
    {
        pre = Time.time;
        终结 = false;
        type = true;
        // jumao is looked up by name only when not assigned in the inspector; a failed lookup is
        // only logged.
        if (jumao == null)
        {
            try
            {

                jumao = GameObject.Find("jumao").gameObject;
            }
            catch
            {
                Debug.Log("查找错误");
            }
        }
        initScale = this.transform.localScale;
        maxScale = new Vector2(1.35f, 1.35f);
        upScale = 0.0025f;
        bianxiao = false;
        // Both objects are templates under Main that get cloned; they are not shown directly.
        经验条 = GameObject.Find("Main").transform.Find("Canvas").transform.Find("经验条").gameObject;
        食用效果 = GameObject.Find("Main").transform.Find("食用效果").gameObject;
        {
            try
            {
                GMmanager = GameObject.Find("bg_map").GetComponent<GameMain>();
            }
            catch { }

        }
    }
    void Update()
    {
        // This checks every release anywhere, so a drag that ends off the cat still stops feeding.
        if (Input.GetMouseButtonUp(0))
        {
            鼠标抬起();
        }
        if (type == false || m经验条 == null)
        {
            return;
        }
        if (是否持续 == true && 终结 == false)
        {

            screenPosition = Camera.main.WorldToScreenPoint(this.transform.position);//根据物体三维坐标获得物体显示在屏幕上的位置
            mousePositionOnScreen = Input.mousePosition; //获得鼠标在屏幕上的位置
            // The pointer gets the cat's depth so the converted world point lies in the cat's
            // plane.
            mousePositionOnScreen.z = screenPosition.z; //设置mousePositionOnScreen的z轴与目标物体screenPosition的在屏幕显示的z轴一致，即表示离屏幕的距离一致。
            mousePositionInWorld = Camera.main.ScreenToWorldPoint(mousePositionOnScreen);//将鼠标在屏幕上的位置转换为鼠标的世界坐标

            // Moves at most 10 world units per second toward the pointer, so the cat trails a fast
            // pointer.
            this.transform.position = Vector3.MoveTowards(this.transform.position, mousePositionInWorld, 10f * Time.deltaTime);
            if (m经验条.activeInHierarchy)
            {
                Vector2 pos = WorldToUGUIPosition(GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").GetComponent<RectTransform>(), GameObject.Find("Main Camera").GetComponent<Camera>(), gameObject.transform.position);
                m经验条.transform.localPosition = pos;
            }
        }

        // A feeding tick; the timer restarts whether or not the tick spawns anything.
        if ((Time.time - pre) > 0.0185f)
        {
            pre = Time.time;

            if (是否持续 == true && 终结 == false)
            {
                if (m经验条.activeInHierarchy)
                {
                    // Fill is total experience over the full-star total. Example: 星级 1, 最大经验 100,
                    // 经验 50, type 2 gives (100 + 50) / (100 × 3) = 0.5.
                    float expvolume = ((this.gameObject.GetComponent<MaoMove>().星级) * (this.gameObject.GetComponent<MaoMove>().最大经验)
                        + (this.gameObject.GetComponent<MaoMove>().经验)) / (((float)(this.gameObject.GetComponent<MaoMove>().最大经验)) * ((float)(this.gameObject.GetComponent<MaoAward>().type + 1)));
                    m经验条.GetComponent<Image>().fillAmount = expvolume;
                }
                // The full-star count is type + 1, so feeding only happens below it.
                if (this.gameObject.GetComponent<MaoMove>().星级 < (this.gameObject.GetComponent<MaoAward>().type + 1))
                {
                    int expadd = 0;
                    try
                    {
                        // The base cost is read from the config entry keyed by the type as text;
                        // if that fails, an error sound plays and the tick is skipped.
                        expadd = (int)(GMmanager.jsonConfig.level[this.gameObject.GetComponent<MaoAward>().type.ToString()]["exp"]);
                    }
                    catch
                    {
                        SoundManager.Instance.PlayEffect(SoundName.feifacaozuo, 1);
                        return;
                    }

                    // Example: base 5, type 2, 拟态 0, 星级 1 gives 5 × 2 × 2 = 20, then 20 × 2 = 40.
                    // With type 0 the cost is 0.
                    expadd = expadd * (this.gameObject.GetComponent<MaoAward>().type) * 2;
                    if (this.gameObject.GetComponent<MaoMove>().拟态 != 0)
                    {
                        expadd = expadd * (this.gameObject.GetComponent<MaoMove>().拟态) * 10;
                    }
                    if (this.gameObject.GetComponent<MaoMove>().星级 != 0)
                    {
                        expadd = expadd * (this.gameObject.GetComponent<MaoMove>().星级 + 1);
                    }
                    // If the cost exceeds the stored resources, an ad offer is shown and no effect
                    // is spawned this tick.
                    if (expadd > jumao.GetComponent<Main_Jumao>().mZhi.ziyuan)
                    {
                        jumao.GetComponent<Main_Jumao>().奖励窗口写入("资源不足, 是否观看广告获得 一个亿 资源？", new System.Action(看广告), 41);
                        
                        SoundManager.Instance.PlayEffect(SoundName.feifacaozuo, 1);
                        return;
                    }
                    GameObject shiyongxiaoguoPre = Instantiate(食用效果);
                    shiyongxiaoguoPre.SetActive(true);
                    // The effect calls 回调 when it finishes, and that callback adds the experience.
                    shiyongxiaoguoPre.GetComponent<shiyongxiaoguo>().调用 = this.回调;
                    shiyongxiaoguoPre.GetComponent<shiyongxiaoguo>().mubiao = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y);
                    shiyongxiaoguoPre.transform.localPosition = new Vector3(shiyongxiaoguoPre.GetComponent<shiyongxiaoguo>().statePos.x, shiyongxiaoguoPre.GetComponent<shiyongxiaoguo>().statePos.y);
                }
            }
        }
    }
    public void 回调()
    {
        if (jumao == null)
        {
            jumao = GameObject.Find("jumao").gameObject;
        }
        try
        {
            // Throttles the eating sound to one play per 0.12 seconds, however many effects
            // arrive.
            if (Time.time - maobuttonbgm>0)
            {
                SoundManager.Instance.PlayEffect(SoundName.shiyong, 1);
                maobuttonbgm = Time.time + 0.12f;
            }   
            if (this.gameObject != null)
            {
                // Exceptions here are swallowed, so a failed experience grant is silent.
                jumao.GetComponent<Main_Jumao>().增加猫经验(this.gameObject);
            }
        }
        catch { }

    }


    public void 触发按钮()
    {
    }
    void OnMouseOver()
    {
        if (type == false)
        {
            return;
        }
        Vector2 pos_Mao = Vector2.zero;
        
        if (Input.GetMouseButton(0))
        {
            // Presses are ignored while MaoMove reports a nonzero isExe.
            if (this.gameObject.GetComponent<MaoMove>().isExe != 0)
            {
                return;
            }
            if (终结 == true)
            {
                是否持续 = false;
                return;
            }
            是否持续 = true;
            // Other cats are frozen while this one is held; 鼠标抬起 or jieshu starts them again.
            jumao.GetComponent<Main_Jumao>().停止所有猫移动(this.gameObject, false, false);
            {
                if (m经验条 == null)
                {

                    // The ring is created only once per cat and parented to the Main canvas;
                    // rotateSet runs only then, because Rotate adds to the current angle.
                    m经验条 = Instantiate(经验条);
                    m经验条.transform.parent = GameObject.Find("Main").transform.Find("Canvas");
                    rotateSet();
                    this.gameObject.GetComponent<MaoMove>().刷新星级();
                }
                if (m经验条.activeInHierarchy == false)
                {
                    m经验条.SetActive(true);
                    // The ring starts at zero alpha and one plus the cat's scale growth, and 变大
                    // then fades it in each physics step.
                    m经验条.transform.localScale = new Vector3(1.0f + (this.gameObject.transform.localScale.x - initScale.x), 1.0f + (this.gameObject.transform.localScale.y - initScale.y));
                    m经验条.GetComponent<UnityEngine.CanvasGroup>().alpha = 0.0f;
                }
            }
            // Clears the fade-out so the fade-in and fade-out do not both run.
            bianxiao = false;
            pos_Mao = WorldToUGUIPosition(GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").GetComponent<RectTransform>(), GameObject.Find("Main Camera").GetComponent<Camera>(), gameObject.transform.position);
            m经验条.transform.localPosition = pos_Mao;

        }

        if (Input.GetMouseButtonUp(0))
        {
            鼠标抬起();
            // Example: releases at 10.0 and 10.5 seconds. The first finds the count 0, the second
            // finds 1 within one second and runs the full-star check. A gap of more than a second
            // resets the count.
            if (Time.time - 双击计数时间 > 1)
            {
                双击计数 = 0;
            }
            else
            {
                if (双击计数 != 0)
                {
                    // A full-star cat has 星级 equal to type + 1; only then does the upgrade panel
                    // open.
                    if (this.gameObject.GetComponent<MaoMove>().星级 - 1 != this.gameObject.GetComponent<MaoAward>().type)
                    {
                        jumao.GetComponent<Main_Jumao>().xieRuTishi("需要满星级的猫咪!");
                    }
                    else
                    {
                        GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("shezhi").gameObject.GetComponent<mUIScript>().打开升阶(this.gameObject);
                    }
                }
            }
            双击计数++;
            双击计数时间 = Time.time;
        }
    }
    public void 鼠标抬起()
    {
        // Releases are ignored while the store, the upgrade window or the settings panel is open.
        // This also runs from Update on any release, even when the pointer is not over this
        // cat.
        if (m经验条 == null || GameObject.Find("Main").transform.Find("Canvas").transform.Find("storeBack").gameObject.activeInHierarchy == true
            || GameObject.Find("shezhi").gameObject.GetComponent<mUIScript>().升阶窗口 == true
            || GameObject.Find("shezhi").gameObject.GetComponent<mUIScript>().isopen == 1)
        {
            return;
        }

        // Stops the experience grant before saving, so the saved data includes what was fed.
        if (jumao == null)
        {
            jumao = GameObject.Find("jumao").gameObject;
        }
        jumao.GetComponent<Main_Jumao>().停止增加猫经验(this.gameObject);
        是否持续 = false;
        if (m经验条.activeInHierarchy == true)
        {
            m经验条.SetActive(false);
        }
        // Starts the fade-out that FixedUpdate applies through 变小.
        bianxiao = true;

        GMmanager.saveData();
        jumao.GetComponent<Main_Jumao>().开始所有猫移动(false);
    }


    /// <summary>
    /// Turns the ring's rotate child by an angle chosen by type and shows the children named 1 up
    /// to type + 1. A type outside 1 to 5 leaves the ring unchanged.
    /// </summary>
    private void rotateSet()
    {
        if (this.gameObject.GetComponent<MaoAward>().type == 1)
        {
            m经验条.transform.Find("rotate").transform.Rotate(new Vector3(0, 0, 18.7f));
            m经验条.transform.Find("rotate").transform.Find("1").gameObject.SetActive(true);
            m经验条.transform.Find("rotate").transform.Find("2").gameObject.SetActive(true);
        }
        if (this.gameObject.GetComponent<MaoAward>().type == 2)
        {
            m经验条.transform.Find("rotate").transform.Rotate(new Vector3(0, 0, 35.54f));
            m经验条.transform.Find("rotate").transform.Find("1").gameObject.SetActive(true);
            m经验条.transform.Find("rotate").transform.Find("2").gameObject.SetActive(true);
            m经验条.transform.Find("rotate").transform.Find("3").gameObject.SetActive(true);
        }
        if (this.gameObject.GetComponent<MaoAward>().type == 3)
        {
            m经验条.transform.Find("rotate").transform.Rotate(new Vector3(0, 0, 62f));
            m经验条.transform.Find("rotate").transform.Find("1").gameObject.SetActive(true);
            m经验条.transform.Find("rotate").transform.Find("2").gameObject.SetActive(true);
            m经验条.transform.Find("rotate").transform.Find("3").gameObject.SetActive(true);
            m经验条.transform.Find("rotate").transform.Find("4").gameObject.SetActive(true);
        }
        if (this.gameObject.GetComponent<MaoAward>().type == 4)
        {
            m经验条.transform.Find("rotate").transform.Rotate(new Vector3(0, 0, 83.6f));
            m经验条.transform.Find("rotate").transform.Find("1").gameObject.SetActive(true);
            m经验条.transform.Find("rotate").transform.Find("2").gameObject.SetActive(true);
            m经验条.transform.Find("rotate").transform.Find("3").gameObject.SetActive(true);
            m经验条.transform.Find("rotate").transform.Find("4").gameObject.SetActive(true);
            m经验条.transform.Find("rotate").transform.Find("5").gameObject.SetActive(true);
        }
        if (this.gameObject.GetComponent<MaoAward>().type == 5)
        {
            m经验条.transform.Find("rotate").transform.Rotate(new Vector3(0, 0, 104.1f));
            m经验条.transform.Find("rotate").transform.Find("1").gameObject.SetActive(true);
            m经验条.transform.Find("rotate").transform.Find("2").gameObject.SetActive(true);
            m经验条.transform.Find("rotate").transform.Find("3").gameObject.SetActive(true);
            m经验条.transform.Find("rotate").transform.Find("4").gameObject.SetActive(true);
            m经验条.transform.Find("rotate").transform.Find("5").gameObject.SetActive(true);
            m经验条.transform.Find("rotate").transform.Find("6").gameObject.SetActive(true);
        }
    }
    void OnMouseExit()
    {
    }
    /// <summary>
    /// Ends a hold without a mouse release and without the UI checks in 鼠标抬起; it does nothing
    /// unless the cat is being held.
    /// </summary>
    public void jieshu()
    {
        if (是否持续 == true)
        {
            if (jumao == null)
            {
                jumao = GameObject.Find("jumao").gameObject;
            }
            jumao.GetComponent<Main_Jumao>().停止增加猫经验(this.gameObject);
            是否持续 = false;
            if (m经验条.activeInHierarchy == true)
            {
                m经验条.SetActive(false);
            }
            jumao.GetComponent<Main_Jumao>().开始所有猫移动(false);
            bianxiao = true;

            GMmanager.saveData();
        }

    }
    public void 消失()
    {
        Destroy(m经验条);
    }
    /// <summary>
    /// Maps a world point to an offset from the canvas rectangle's centre. Example: canvas 1080 ×
    /// 1920 and viewport (0.25, 0.5) give (270 − 540, 960 − 960) = (−270, 0).
    /// </summary>
    public static Vector2 WorldToUGUIPosition(RectTransform canvasRectTransform, Camera camera, Vector3 worldPosition)
    {

        Vector2 viewportPosition = camera.WorldToViewportPoint(worldPosition);
        return new Vector2((viewportPosition.x * canvasRectTransform.rect.width) - (canvasRectTransform.rect.width * 0.5f), (viewportPosition.y * canvasRectTransform.rect.height) - (canvasRectTransform.rect.height * 0.5f));
    }


    /// <summary>
    /// Fades run per physics step, so their speed follows the fixed timestep, not the frame rate.
    /// </summary>
    void FixedUpdate()
    {
        if (是否持续 == true)
        {
            变大();
        }
        if (bianxiao == true)
        {
            变小();
        }

    }


    public void 变小()
    {
        if (m经验条 == null)
        {
            return;
        }
        else
        {
            // Each step removes 0.1 alpha, so a fully shown ring fades out in about ten steps.
            m经验条.GetComponent<UnityEngine.CanvasGroup>().alpha = m经验条.GetComponent<UnityEngine.CanvasGroup>().alpha - 0.1f;
            if (终结 == true && m经验条.GetComponent<UnityEngine.CanvasGroup>().alpha <= 0.1f)
            {
                Destroy(m经验条);
            }
        }
    }
    public void 变大()
    {
        if (m经验条 == null)
        {
            return;
        }
        m经验条.GetComponent<UnityEngine.CanvasGroup>().alpha = m经验条.GetComponent<UnityEngine.CanvasGroup>().alpha + 0.1f;
        // Grows the ring by the cat's scale growth each step until it reaches one plus that
        // growth. If the cat is at its initial scale, nothing is added.
        if (m经验条.transform.localScale.x < (1.0f + (this.gameObject.transform.localScale.x - initScale.x)))
        {
            m经验条.transform.localScale = new Vector3(m经验条.transform.localScale.x + (this.gameObject.transform.localScale.x - initScale.x)
                , m经验条.transform.localScale.y + (this.gameObject.transform.localScale.y - initScale.y));

        }
    }
    /// <summary>
    /// Shows an ad and sets ExampleScript's type to 5 and its maoObj to this cat.
    /// </summary>
    public void 看广告()
    {
        GameObject.Find("Main Camera").GetComponent<ExampleScript>().ShowAd(false);
        GameObject.Find("Main Camera").GetComponent<ExampleScript>().type = 5;
        GameObject.Find("Main Camera").GetComponent<ExampleScript>().maoObj = this.gameObject;
    }


    /// <summary>
    /// Does nothing at full star. If one star short, it adds one star and credits expNum × 35 food
    /// (base 10 gives 350). Otherwise it adds two stars.
    /// </summary>
    public void 增加2星()
    {
        if (this.gameObject.GetComponent<MaoMove>().星级 < (this.gameObject.GetComponent<MaoAward>().type + 1))
        {
            if ((this.gameObject.GetComponent<MaoAward>().type + 1 - this.gameObject.GetComponent<MaoMove>().星级) == 1)
            {
                this.gameObject.GetComponent<MaoMove>().addStar();
                int expNum = (int)(GMmanager.jsonConfig.level[this.gameObject.GetComponent<MaoAward>().type.ToString()]["exp"]);
                jumao.GetComponent<MaoMoudle>().addFood(expNum * 35);
                SoundManager.Instance.PlayEffect(SoundName.jiazaiwancheng, 1);
                jumao.GetComponent<Main_Jumao>().tishichuangkouxieru("已升至满星, 多余1星的  " + (expNum * 350) + "  资源已增加！", new System.Action(kong), 41);
            }
            else
            {
                this.gameObject.GetComponent<MaoMove>().addStar();
                this.gameObject.GetComponent<MaoMove>().addStar();
                SoundManager.Instance.PlayEffect(SoundName.jiazaiwancheng, 1);
                jumao.GetComponent<Main_Jumao>().tishichuangkouxieru("已升至满星", new System.Action(kong), 41);
            }
         
        }
    }
    /// <summary>
    /// Empty callback for dialogs that need no follow-up action.
    /// </summary>
    public void kong()
    {

    }
}
