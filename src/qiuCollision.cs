using UnityEngine;

public class qiuCollision : MonoBehaviour
{
    public float startTime;
    public float num = 0.08f;
    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
    }
    void FixedUpdate()
    {
        this.gameObject.transform.localScale = new Vector3(this.gameObject.transform.localScale.x + num, this.gameObject.transform.localScale.y + num);


        // Destroy is deferred, so the rest of this step still runs after the one-second limit.
        if (Time.time - startTime > 1)
        {
            Destroy(this.gameObject);
        }
        // Alpha rises by 0.3 per step, up to 1, for the first 0.4 s. After that, a single 2f step takes it
        // to zero or below, which stops the fade branch.
        if (Time.time - startTime < 0.4f && this.gameObject.GetComponent<SpriteRenderer>().color.a < 255)
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(
                this.gameObject.GetComponent<SpriteRenderer>().color.r,
                this.gameObject.GetComponent<SpriteRenderer>().color.g,
                this.gameObject.GetComponent<SpriteRenderer>().color.b,
                Mathf.Min(this.gameObject.GetComponent<SpriteRenderer>().color.a + 0.3f, 1f));
        }
        else if (this.gameObject.GetComponent<SpriteRenderer>().color.a > 0)
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = new Color(
                this.gameObject.GetComponent<SpriteRenderer>().color.r,
                this.gameObject.GetComponent<SpriteRenderer>().color.g,
                this.gameObject.GetComponent<SpriteRenderer>().color.b,
                this.gameObject.GetComponent<SpriteRenderer>().color.a - 2f);
        }
        // The ripple spins 5 degrees every physics step while it grows and fades.
        this.gameObject.transform.Rotate(new Vector3(0, 0, 5));
    }
}
