/*
 * Spawns a copy of the lizi prefab at this object's x and y, at z 11, every 0.8 seconds; newLIZI
 * gives each copy a random shrink and a random green and blue tint.
 */
using UnityEngine;

public class newLizi : MonoBehaviour
{

    public GameObject lizi;
    float preTime;

    // Start is called before the first frame update
    void Start()
    {
        preTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    private void FixedUpdate()
    {
        if (Time.time - preTime > 0.8f)
        {
            newLIZI();
            preTime = Time.time;
        }
    }
    void newLIZI() {
        GameObject newlz=Instantiate(lizi);
        //设置新生成预制体的位置
        Vector3 tempv = this.transform.position;
        newlz.transform.position = new Vector3(tempv.x,tempv.y,11);

        //随机大小
        float size = Random.Range(1.5f, 3);
        Color newcolor = newlz.GetComponent<SpriteRenderer>().color;
        //随机颜色
        newcolor.g = Random.Range(0.6f, 1);
        newcolor.b = Random.Range(0.6f, 1);
        newlz.GetComponent<SpriteRenderer>().color = newcolor;

        // Dividing by size (1.5 to 3) leaves the copy between a third and two thirds of the
        // prefab's scale, for example 3 turns a scale of 1 into about 0.33.
        newlz.transform.localScale = new Vector3(newlz.transform.localScale.x / size, newlz.transform.localScale.y / size);
    }
}
