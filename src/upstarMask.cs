using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Animates the material's _LengthRate between 初始值 and 最大值 for enter and exit transitions.
/// </summary>
public class upstarMask : MonoBehaviour
{
    /// <summary>
    /// Start overwrites both values: 最大值 200, 初始值 7.
    /// </summary>
    private float 最大值 = 7;
    private float 初始值;


    public Material mat;
    public int 大小;//通过大小来确定速度
    float 步长;
    public bool 进入动画;//进入动画
    public bool 退出动画;//退出动画
    public GameMain gm;
    // Start is called before the first frame update
    void Start()
    {
        步长 = 5;
        最大值=200.0f ;
        初始值 = 7.0f;
    }

    public void 开始进入动画(GameMain _gm)
    {
        gm = _gm;
        进入动画 = true;
        mat.SetFloat("_LengthRate", 最大值);
    }

    public void 开始退出动画()
    {
        退出动画 = true;
        // Only lowers the starting point, so an exit begun above 7 starts from 7.
        if(mat.GetFloat("_LengthRate") > 初始值)
        {
            mat.SetFloat("_LengthRate", 初始值);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void FixedUpdate()
    {
        if (进入动画)
        {
            // Each step lowers by 步长 - 0.25 = 4.75. Going from 200 to 7 takes about 41 steps (193 /
            // 4.75 ≈ 40.6), then the value clamps to 7.
            float t = mat.GetFloat("_LengthRate") - (步长 - 0.25f);
            if (mat.GetFloat("_LengthRate") - (步长 - 0.25f) > 初始值)
            {
                mat.SetFloat("_LengthRate", t);
            }
            else
            {
                进入动画 = false;
                mat.SetFloat("_LengthRate", 初始值);
            }
        }
        if (退出动画)
        {
            // Each step raises by 5. Going from 7 to 200 takes about 39 steps, then the value
            // clamps to 200.
            float t = mat.GetFloat("_LengthRate") + 步长;
            if (mat.GetFloat("_LengthRate") + 步长 < 最大值)
            {
                mat.SetFloat("_LengthRate", t);
            }
            else
            {
                退出动画 = false;
                mat.SetFloat("_LengthRate", 最大值);
                gm.动画完毕 = true;
            }
        }
    }
}
