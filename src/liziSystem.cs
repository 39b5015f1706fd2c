/*
 * Drives one ball in a merge game. Start caches effect and ball prefabs from the shooterSystem on
 * the object named mao and pushes the ball with the force in chushiLI. FixedUpdate drops a row of
 * trail dots whenever the ball has moved far enough; once tunshi is set, it also grows the ball
 * until it explodes through shooterSystem.baozha. OnCollisionEnter2D settles each contact: a ball
 * in tunshi mode swallows other balls for points, two balls with the same name merge into the next
 * type with the slower one building the new ball, and other contacts only spawn a hit effect.
 * Scores go to the shooterSystem on 敌人 when 对手 is set and to the one on mao otherwise.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class liziSystem : MonoBehaviour
{
    public float interval = 0.07f;

    /// <summary>
    /// Position at the last trail drop; FixedUpdate measures movement from here to decide when to
    /// call newLizi.
    /// </summary>
    public Vector3 prePoi;
    public GameObject[] liziObj;

    /// <summary>
    /// Ball prefabs indexed by type; a merge spawns qiuObj[type + 1]. Start overwrites this and
    /// kuosan from the mao shooterSystem, so inspector values are not kept.
    /// </summary>
    public GameObject[] qiuObj;

    public GameObject kuosan;

    public GameObject hebing;

    public GameObject baozha;

    /// <summary>
    /// Index of this ball's prefab in qiuObj; the merged ball gets type + 1, and merge scores scale
    /// with it.
    /// </summary>
    public int type;

    /// <summary>
    /// Velocity carried over from a merge. It must be set right after Instantiate, before this
    /// object's Start reads it.
    /// </summary>
    public Vector3 chushiLI;

    private void Start()
    {
        kuosan = GameObject.Find("mao").gameObject.GetComponent<shooterSystem>().kuosan;
        qiuObj = GameObject.Find("mao").gameObject.GetComponent<shooterSystem>().obj;
        prePoi = this.gameObject.transform.position;
        // The carried velocity is scaled by 10 into a force. For example, (1, 2) becomes a force
        // of (10, 20).
        this.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(chushiLI.x * 10, chushiLI.y * 10), ForceMode2D.Force); ;
        tunshi = false;
        isBoom = false;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Swallow mode, set when this qiu5 hits a slower qiu5. It makes FixedUpdate grow the ball
    /// toward the explosion and makes OnCollisionEnter2D absorb other balls.
    /// </summary>
    public bool tunshi;
    public float sudu = 0.05f;
    /// <summary>
    /// Growth step of the quan child. Unlike sudu, it rises by 0.05 every step, so the ring grows
    /// faster each step.
    /// </summary>
    public float sudu2 = 0.05f;

    public float meValue;

    /// <summary>
    /// Guards the one-time collider removal at scale 1.45.
    /// </summary>
    public bool isBoom;

    void FixedUpdate()
    {
        // Measures Manhattan distance, not straight-line distance. prePoi only moves when newLizi
        // is called, so slow drift adds up until it passes 0.05.
        if (Mathf.Abs(prePoi.x - this.transform.position.x) + Mathf.Abs(prePoi.y - this.transform.position.y) > 0.05f)
        {
            newLizi();
            prePoi = this.transform.position;
        }
        if (tunshi)
        {
            this.gameObject.transform.localScale = new Vector3(this.gameObject.transform.localScale.x + sudu, this.gameObject.transform.localScale.y + sudu);
            // With sudu at 0.05, the scale needs about three more steps to go from 1.45 to 1.6.
            // Removing the collider ends collisions, so the ball swallows nothing in the steps
            // before it explodes.
            if (this.gameObject.transform.localScale.x > 1.45f && !isBoom)
            {
                isBoom = true;
                Destroy(this.gameObject.GetComponent<CircleCollider2D>());
            }
            if (this.gameObject.transform.localScale.x > 1.6f)
            {
                Instantiate(baozha, this.transform.localPosition, new Quaternion(0, 0, 0, 0));
                // The explosion's effect on the game is left to shooterSystem.baozha, which gets
                // this ball's side and effects flag.
                GameObject.Find("mao").gameObject.GetComponent<shooterSystem>().baozha(this.transform.position, 对手, 效果);
                Destroy(this.gameObject);
                // Destroy waits for the frame's end; no further physics step explodes it again.
                enabled = false;
            }

            // This still runs in the step that destroys the ball, because Destroy does not end the
            // method.
            this.gameObject.transform.Find("quan").transform.localScale = new Vector3(this.gameObject.transform.Find("quan").transform.localScale.x + sudu2, this.gameObject.transform.Find("quan").transform.localScale.y + sudu2);
            sudu2 += 0.05f;
        }
    }


    public bool 对手;
    /// <summary>
    /// Builds one trail mark: a parent from liziObj[0] with a centre dot, then one or two dots on
    /// each side. The whole row is then turned to match the velocity. Does nothing when 效果 is off.
    /// </summary>
    public void newLizi()
    {
        if (!效果)
        {
            return;
        }

        // Integer Random.Range excludes its max, so num is 2 or 3 and the loop places 1 or 2 dots.
        int num = UnityEngine.Random.Range(2, 4);

        // This local 0.06, not the 0.07 field, sets the dot spacing.
        float interval = 0.06f;
        float x = 0;
        // Atan2 gets x before y, so the angle is measured clockwise from +y. For example, velocity
        // (1, 0) gives 90, and rotating by -90 points the parent's up axis along +x.
        float value = Mathf.Atan2(this.gameObject.GetComponent<Rigidbody2D>().velocity.x, this.gameObject.GetComponent<Rigidbody2D>().velocity.y) / Mathf.PI * 180;

        GameObject car = Instantiate(liziObj[0], this.transform.localPosition, new Quaternion(0, 0, 0, 0));
        GameObject liziObj1 = Instantiate(liziObj[1], this.transform.localPosition, car.transform.rotation);
        liziObj1.transform.SetParent(car.transform);
        liziObj1.GetComponent<SpriteRenderer>().sortingOrder = -2;
        liziObj1.GetComponent<lizi>().setMaxTime(5.1f);
        // At most one side dot is skipped, and only when index is 1 or 2 and that i is reached.
        // For example, with num 2 and index 2 this side skips nothing, and the right side skips
        // its second dot if it places one.
        int index = UnityEngine.Random.Range(0, 20);
        for (int i = 1; i < num; i++)
        {
            if (i == index)
            {
                // Setting 100 stops the right-side loop from skipping the same i again.
                index = 100;
                continue;
            }
            x = interval * i;

            // x comes from localPosition and y from the world position. The two agree only while
            // the ball's parent has an identity transform.
            Vector3 obv = new Vector3(this.transform.localPosition.x - x, this.transform.position.y);
            GameObject car2 = Instantiate(liziObj[1], obv, car.transform.rotation);
            car2.transform.SetParent(car.transform);
            car2.GetComponent<SpriteRenderer>().sortingOrder = -2;
        }

        num = UnityEngine.Random.Range(2, 4);
        for (int i = 1; i < num; i++)
        {
            if (i == index)
                continue;
            x = interval * i;

            Vector3 obv = new Vector3(this.transform.localPosition.x + x, this.transform.position.y);
            GameObject car2 = Instantiate(liziObj[1], obv, car.transform.rotation);
            car2.transform.SetParent(car.transform);
            car2.GetComponent<SpriteRenderer>().sortingOrder = -2;
        }
        // Rotating the parent after the dots are attached swings the whole row about the ball, so
        // the row lies across the direction of travel.
        car.transform.Rotate(new Vector3(0, 0, value * -1));
    }
    /// <summary>
    /// When false, newLizi and pengzhuang do nothing, and a merged ball shows its TrailRenderer
    /// instead.
    /// </summary>
    public bool 效果 = true;

    /// <summary>
    /// Scores a swallowed ball by its name: 50, 100, 200, 350 or 500 for qiu1 to qiu5, credited to
    /// 敌人 when 对手 is set and to mao otherwise. Returns true only for those five names, so the
    /// caller destroys nothing else.
    /// </summary>
    public bool tunshiQiu(Collision2D collision)
    {
        if (对手)
        {
            if (collision.gameObject.name == "qiu1(Clone)")
            {
                GameObject.Find("敌人").GetComponent<shooterSystem>().addFenshu(50);
                return true;
            }
            else if (collision.gameObject.name == "qiu2(Clone)")
            {
                GameObject.Find("敌人").GetComponent<shooterSystem>().addFenshu(100);
                return true;
            }
            else if (collision.gameObject.name == "qiu3(Clone)")
            {
                GameObject.Find("敌人").GetComponent<shooterSystem>().addFenshu(200);
                return true;
            }
            else if (collision.gameObject.name == "qiu4(Clone)")
            {
                GameObject.Find("敌人").GetComponent<shooterSystem>().addFenshu(350);
                return true;
            }
            else if (collision.gameObject.name == "qiu5(Clone)")
            {
                GameObject.Find("敌人").GetComponent<shooterSystem>().addFenshu(500);
                return true;
            }
            return false;
        }
        if (collision.gameObject.name == "qiu1(Clone)")
        {
            GameObject.Find("mao").GetComponent<shooterSystem>().addFenshu(50);
            return true;
        }
        else if (collision.gameObject.name == "qiu2(Clone)")
        {
            GameObject.Find("mao").GetComponent<shooterSystem>().addFenshu(100);
            return true;
        }
        else if (collision.gameObject.name == "qiu3(Clone)")
        {
            GameObject.Find("mao").GetComponent<shooterSystem>().addFenshu(200);
            return true;
        }
        else if (collision.gameObject.name == "qiu4(Clone)")
        {
            GameObject.Find("mao").GetComponent<shooterSystem>().addFenshu(350);
            return true;
        }
        else if (collision.gameObject.name == "qiu5(Clone)")
        {
            GameObject.Find("mao").GetComponent<shooterSystem>().addFenshu(500);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Both balls in a pair receive this call, and each picks its role by comparing speeds.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (tunshi)
        {
            //吞噬小球小球
            bool xiuxi = tunshiQiu(collision);
            if (xiuxi)
            {
                SoundManager.Instance.PlayEffect(SoundName.hebing, 1);
                Destroy(collision.gameObject);
            }
            // A swallowing ball never merges and never shows hit effects.
            return;
        }


        if (collision.gameObject.name == "qiu1(Clone)" || collision.gameObject.name == "qiu2(Clone)" ||
            collision.gameObject.name == "qiu3(Clone)" || collision.gameObject.name == "qiu4(Clone)"
            || collision.gameObject.name == "qiu5(Clone)")
        {
            // Balls of different types only bounce and show the hit effect.
            if (collision.gameObject.name != this.gameObject.name)
            {
                if (collision.contacts.Length != 0)
                {
                    pengzhuang((Vector3)collision.contacts[0].point);
                }
                return;
            }
            // The slower ball builds the merged ball, and the faster one takes the else branch.
            // Exactly equal speeds send both balls to the else branch.
            if (collision.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude > this.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude)
            {
                try
                {
                    Vector3 v = new Vector3(this.gameObject.GetComponent<Rigidbody2D>().velocity.x, this.gameObject.GetComponent<Rigidbody2D>().velocity.y, 0);
                    Destroy(this.gameObject.GetComponent<Rigidbody2D>());
                    Destroy(this.gameObject.GetComponent<Collider2D>());
                    // Any exception during the merge goes to the catch, which still destroys this
                    // ball, so no merged ball is left half set up.
                    GameObject car = Instantiate(qiuObj[type + 1], this.transform.position, this.transform.rotation);
                    // The new ball's Start has not run yet, so it will push with this copied
                    // velocity and use the side and effects flags set below.
                    car.GetComponent<liziSystem>().chushiLI = new Vector3(v.x, v.y, v.z);
                    car.GetComponent<liziSystem>().type = type + 1;
                    if (效果)
                    {
                        GameObject hebing1 = Instantiate(hebing, this.transform.position, this.transform.rotation);
                        hebing1.GetComponent<hebing>().fuduixiang = car;
                    }

                    car.transform.SetParent(GameObject.Find("qiu").transform);
                    car.GetComponent<liziSystem>().对手 = 对手;
                    car.GetComponent<liziSystem>().效果 = 效果;
                    // Without effects, newLizi draws no trail, so the TrailRenderer is switched on
                    // instead.
                    if (!car.GetComponent<liziSystem>().效果)
                    {
                        car.GetComponent<liziSystem>().GetComponent<TrailRenderer>().enabled = true;
                    }

                    SoundManager.Instance.PlayEffect(SoundName.hebing, 1);
                    if (对手)
                    {
                        car.transform.Find("2").gameObject.SetActive(true);
                        if (collision.gameObject.GetComponent<liziSystem>().对手)
                        {
                            // The score goes to this ball's owner: (type+1)×50, doubled when the
                            // other ball belongs to the other side. For type 2 that is 150 or 300.
                            GameObject.Find("敌人").GetComponent<shooterSystem>().addFenshu((type + 1) * 50);
                        }
                        else
                            GameObject.Find("敌人").GetComponent<shooterSystem>().addFenshu((type + 1) * 50 * 2);

                    }
                    else
                    {
                        car.transform.Find("1").gameObject.SetActive(true);
                        if (collision.gameObject.GetComponent<liziSystem>().对手)
                            GameObject.Find("mao").GetComponent<shooterSystem>().addFenshu((type + 1) * 50 * 2);
                        else
                            GameObject.Find("mao").GetComponent<shooterSystem>().addFenshu((type + 1) * 50);
                    }
                    Destroy(this.gameObject);
                }
                catch
                {
                    Destroy(this.gameObject);
                }
                return;
            }
            else//非一球小球
            {
                // Only the faster of two qiu5 balls gets here: it stays alive in swallow mode. For
                // smaller pairs, the faster ball is destroyed while the slower one spawns the
                // merge.
                if (collision.gameObject.name == "qiu5(Clone)")//如果是大球
                {
                    tunshi = true;
                    if (collision.contacts.Length != 0)
                    {
                        pengzhuang((Vector3)collision.contacts[0].point);
                    }

                    SoundManager.Instance.PlayEffect(SoundName.hebing2, 1);
                    return;
                }
                //要销毁小球
                Destroy(this.gameObject);
            }
        }
        else
        {
            // Contacts with anything that is not a ball only spawn the hit effect at the first
            // contact point, when one exists.
            if (collision.contacts.Length != 0)
            {
                pengzhuang((Vector3)collision.contacts[0].point);
            }
        }
    }

    /// <summary>
    /// Spawns the kuosan effect and the hit sound at a contact point. It is skipped when 效果 is off,
    /// and any exception here is swallowed.
    /// </summary>
    public void pengzhuang(Vector3 vec)
    {
        if (!效果)
        {
            return;
        }
        try
        {
            Instantiate(kuosan, vec, this.transform.rotation);
            SoundManager.Instance.PlayEffect(SoundName.pengzhuang, 1);
        }
        catch
        { }
    }
}
