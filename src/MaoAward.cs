using UnityEngine;

/// <summary>
/// A cat's expedition award. type is the cat's kind (1 white, 2 black, 3 blue, 4 red, 5 yellow).
/// When an expedition ends the cat walks to the award point carrying its award; on arriving it
/// hands over 数值增量 × type food, raised by 总收益, and may be sent again.
/// </summary>
public class MaoAward : MonoBehaviour
{
    public int type;
    /// <summary>
    /// True from the end of an expedition until the award is home; such a cat can't be sent.
    /// </summary>
    public bool isJIshi;
    /// <summary>
    /// Set on a cat sent by the auto expeditions.
    /// </summary>
    public bool 自动;
    private bool 有奖励;

    public void setAwardState(bool award, bool jishi)
    {
        有奖励 = award;
        isJIshi = jishi;
    }

    /// <summary>
    /// Called by MaoMove whenever the cat reaches where it was going.
    /// </summary>
    public void daodamudidi()
    {
        gameObject.GetComponent<MaoMove>().checkPrder();
        if (有奖励)
        {
            Main_Jumao jumao = GameObject.Find("jumao").GetComponent<Main_Jumao>();
            long n = (long)jumao.数值增量 * type;
            jumao.GetComponent<MaoMoudle>().addFood((long)(n + n * jumao.总收益));
            setAwardState(false, false);
            自动 = false;
            gameObject.GetComponent<MaoMove>().initState();
        }
    }
}
