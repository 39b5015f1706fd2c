using UnityEngine;

/// <summary>
/// A timed reward's item: flies to the big cat and adds awardNum food on arrival.
/// </summary>
public class ItemMove : MonoBehaviour
{
    public bool isMove;
    public int awardNum;
    private float speed = 5f;

    void FixedUpdate()
    {
        if (!isMove)
        {
            return;
        }
        GameObject jumao = GameObject.Find("jumao");
        transform.position = Vector3.MoveTowards(transform.position, jumao.transform.position, speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, jumao.transform.position) < 0.01f)
        {
            isMove = false;
            jumao.GetComponent<MaoMoudle>().addFood(awardNum);
            Destroy(gameObject);
        }
    }
}
