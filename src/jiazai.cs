/*
 * Runs a loading screen that switches between the Main and Tanqiu screens. Start finds the
 * progress slider, plays the loading sounds and hides the start object. Each FixedUpdate advances
 * the slider by value. Once the slider is full, FixedUpdate fades the sprite and canvas out. When
 * the canvas alpha first drops to 0.9 or below, it brings up the target screen chosen by type;
 * when the alpha reaches 0, it saves game data and destroys itself. setType and initJiazai set the
 * direction and hide the screen being left.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class jiazai : MonoBehaviour
{
    public GameObject jindutiao;
    public Slider slider;
    /// <summary>
    /// Slider gain per fixed step: at 0.005, filling from 0 to 1 takes 200 steps.
    /// </summary>
    public float value = 0.005f;
    /// <summary>
    /// 1 goes to the Tanqiu screen, 2 returns to the Main screen.
    /// </summary>
    public int type = 1;
    /// <summary>
    /// For type 1, the value 1 or 2 chooses the match info and gameType; any other value skips
    /// both.
    /// </summary>
    public int rukou;
    // Use this for initialization
    void Start()
    {
        jindutiao = transform.Find("Canvas").transform.Find("jiazaitiao").gameObject;
        slider = jindutiao.GetComponent<Slider>();
        SoundManager.Instance.PlayBGM(SoundName.jiazai,1f);
        SoundManager.Instance.PlayEffect(SoundName.jiazaijinru,1f);
        // Hidden here and shown again by the type 2 branch.
        GameObject.Find("Main Camera").transform.Find("start").gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void FixedUpdate()
    {


        // The fade-in runs only while the slider is under 0.1, which is the first 20 steps at the
        // default 0.005. Each step adds 0.1 alpha, up to 1 as the canvas's alpha stops at 1.
        if (slider.value < 0.1f)
        {

            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(this.gameObject.GetComponent<SpriteRenderer>().color.r,
                this.gameObject.GetComponent<SpriteRenderer>().color.g,
                this.gameObject.GetComponent<SpriteRenderer>().color.b,
                Mathf.Min(this.gameObject.GetComponent<SpriteRenderer>().color.a + 0.1f, 1f));
            transform.Find("Canvas").GetComponent<CanvasGroup>().alpha += 0.1f;
        }

        if (slider.value < 1)
        {
            slider.value += value;
        }

        if (slider.value >= 1)
        {
            // Fade-out: 0.05 alpha per step, so from 1 the canvas needs about 20 steps to reach 0.
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(this.gameObject.GetComponent<SpriteRenderer>().color.r,
                this.gameObject.GetComponent<SpriteRenderer>().color.g,
                this.gameObject.GetComponent<SpriteRenderer>().color.b,
                this.gameObject.GetComponent<SpriteRenderer>().color.a - 0.05f);
            transform.Find("Canvas").GetComponent<CanvasGroup>().alpha -= 0.05f;
            // With 0.05 steps from 1, this is reached after about two steps, well before the fade
            // ends.
            if (transform.Find("Canvas").GetComponent<CanvasGroup>().alpha <= 0.9f)
            {

                if (type == 1)
                {

                    // Tanqiu is activated inside this block, so on later fade steps the check
                    // fails and the switch runs only once.
                    if (!GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").gameObject.active){
                        GameObject.Find("bg_map").GetComponent<GameMain>().initCloseAnima();
                        GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").gameObject.SetActive(true);

                        if (rukou == 1)
                        {
                            // rukou 1 passes true and sets gameType 1; rukou 2 passes false and
                            // sets gameType 2.
                            GameObject.Find("bg_map").GetComponent<GameMain>().setBiSaiInfo(true);

                            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").Find("mao").GetComponent<shooterSystem>().gameType = 1;
                        }
                        else if (rukou == 2)
                        {
                            GameObject.Find("bg_map").GetComponent<GameMain>().setBiSaiInfo(false);
                            GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").Find("mao").GetComponent<shooterSystem>().gameType = 2;
                        }
                        GameObject.Find("bg_map").GetComponent<GameMain>().cloceMaojiao();
                        // Called after gameType has been assigned for this entry.
                        GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").Find("mao").GetComponent<shooterSystem>().initGameStyle();
                        playWancheng();
                    }
                }

                if (type == 2)
                {

                    // Main becomes active inside this block, so the return runs only once during
                    // the fade.
                    if (!GameObject.Find("Main_t").transform.Find("Main").gameObject.active)
                    {

                        try
                        {
                            GameObject.Find("Main_t").transform.Find("Main").gameObject.SetActive(true);
                        }
                        catch { }


                        GameObject.Find("Main Camera").transform.Find("start").gameObject.SetActive(true);
                        GameObject.Find("Main Camera").transform.Find("start").transform.Find("Canvass").transform.Find("GameObject").transform.Find("Image (1)").GetComponent<Animator>().Play("guangzhaozhuan1");
                        GameObject.Find("Main Camera").transform.Find("start").transform.Find("Canvass").transform.Find("GameObject").GetComponent<Animator>().Play("guangzhaozhuan2");
                        GameObject.Find("bg_map").GetComponent<GameMain>().initCloseAnima();
                        GameObject.Find("bg_map").GetComponent<GameMain>().qingsuan();
                        GameObject.Find("bg_map").GetComponent<GameMain>().openMaojiao();
                        SoundManager.Instance.PlayBGM(SoundName.cirmusic, 1f);
                        playWancheng();
                    }
                }
            }

            // CanvasGroup.alpha is clamped to 0..1, so repeated subtraction settles at exactly 0
            // and this fires.
            if (transform.Find("Canvas").GetComponent<CanvasGroup>().alpha <= 0)
            {
                GameObject.Find("bg_map").GetComponent<GameMain>().saveData();
                Destroy(this.gameObject);

            }



        }
    }

    public void playWancheng()
    {
        SoundManager.Instance.PlayEffect(SoundName.jiazaiwancheng,1f);
    }

    public void setType(int t)
    {
        type = t;
    }

    /// <summary>
    /// GameObject.Find sees only active objects; if the screen to hide is already inactive, the
    /// resulting exception is caught and nothing changes.
    /// </summary>
    public void initJiazai()
    {
        if (type == 1)
        {
            try
            {
                GameObject.Find("Main_t").transform.Find("Main").gameObject.SetActive(false);
            }
            catch { }
        }

        if (type == 2)
        {
            try {
                GameObject.Find("Tanqiu_t").transform.Find("Tanqiu").gameObject.SetActive(false);
            }
            catch { }

        }
    }
}
