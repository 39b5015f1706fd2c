/*
 * Plays randomly chosen cat sounds at random intervals while switched on. initMaojiao sets up the
 * timers and the AudioSource once. open and cloce gate FixedUpdate. Each time the interval runs
 * out, FixedUpdate picks a clip through gaibian, plays it, rolls the next interval and lets
 * tuiyiTime widen the range, and huoyue puts the range back to its starting values.
 */
using UnityEngine;

public class MaoJiao : MonoBehaviour
{
    public AudioClip[] maojiao;
    public AudioSource mySource;
    public float randTime;
    public float gameStartTime;
    public bool isOpen;
    public float preTime;
    public float initTime = 5;//代码中初始叫间隔时间单位s
    public float timeTOtime =3;//两次叫的间隔时间的浮动范围
    public  float oldTOtime = 0.5f;//游戏开始时随添加的间隔时间
    public bool isInit;
    // Use this for initialization
    void Start()
    {
        initMaojiao();
    }

    /// <summary>
    /// The isInit guard makes setup run once even when another script calls this before Start. It
    /// needs an AudioSource on this object and at least one clip.
    /// </summary>
    public void initMaojiao()
    {
        if (isInit == false)
        {
            isOpen = false;
            gameStartTime = Time.time;
            preTime = Time.time;
            randTime = 5;
            timeTOtime = 3;
            mySource = transform.gameObject.GetComponent<AudioSource>();
            mySource.clip = maojiao[0];
            isInit = true;
        }
    }
    void Update()
    {

        
    }
    private void FixedUpdate()
    {
        if(isOpen == false)
        {
            return;
        }
        if (Time.time - preTime> randTime)
        {   
            gaibian();
            mySource.Play();
            // The float Random.Range here runs from initTime-timeTOtime+oldTOtime to
            // initTime+timeTOtime, so with 5, 3 and 0.5 the next sound comes 2.5 to 8 seconds
            // later.
            randTime = Random.Range(initTime-timeTOtime+oldTOtime, initTime + timeTOtime);
            preTime = Time.time;
            tuiyiTime(); 
        }
    }

    public void gaibian()
    {
        // Values 0-49 pick clip 0, 50-64 clip 1, 65-79 clip 2, 80-94 clip 3 and 95-99 clip 4.
        int rand = Random.Range(0, 100);
        if (rand < 50)
        {
            mySource.clip = maojiao[0];
        }
        if (rand >= 50 && rand < 65)
        {
            mySource.clip = maojiao[1];

        }
        if (rand >= 65 && rand < 80)
        {
            mySource.clip = maojiao[2];

        }
        if (rand >= 80 && rand < 95)
        {
            mySource.clip = maojiao[3];

        }
        if (rand >= 95&&rand<100)
        {
            mySource.clip = maojiao[4];

        }
    }

    public void play()
    {
        mySource.Play();
    }

    public void tuiyiTime()
    {
        // This only fires when a sound plays on a whole-second count since setup that is a
        // multiple of 60. After one hit the range becomes 2.2 to 8.5 seconds.
        if ((int)((Time.time -gameStartTime) )% 60 == 0)
        {
            timeTOtime += 0.5f;
            oldTOtime += 0.2f;
        }
    }

    public void huoyue()
    {
        timeTOtime = 3;
        oldTOtime = 0.5f;

    }
    public void open()
    {
        isOpen = true;
    }
    public void cloce()
    {
        isOpen = false;
    }
}
