using UnityEngine;

/// <summary>
/// On the big cat: keeps every cat's draw order against it. A cat whose y + 0.5 is above the big
/// cat's ground line diPoi draws just behind the big cat, any other just in front.
/// </summary>
public class Layout : MonoBehaviour
{
    /// <summary>
    /// Room for the cap of 60 cats and the three more a merge allows.
    /// </summary>
    public GameObject[] maoObj = new GameObject[63];
    public float diPoi;

    void FixedUpdate()
    {
        int order = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
        for (int i = 0; i < maoObj.Length; i++)
        {
            if (maoObj[i] == null)
            {
                continue;
            }
            maoObj[i].GetComponent<SpriteRenderer>().sortingOrder = diPoi < maoObj[i].transform.position.y + 0.5f ? order - 1 : order + 1;
        }
    }
}
