/*
 * Manages a five-tier collection of spawned cat objects around the host object: buying tier-0 cats
 * with the resource mZhi.ziyuan, merging full-star cats of one tier into one cat of the next,
 * feeding the host to raise growUp, and summing bonus terms into 总收益. Each tier has a MaoXinXi
 * list and a Vector3 counter whose y is the total, x the 拟态 count and z the isExe count. Adding or
 * removing a cat updates list, counter, maoSize, mZhi.mao and MaoMoudle together, and initLayout
 * then copies the lists into Layout.maoObj in tier order.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class Main_Jumao : MonoBehaviour
{
	/// <summary>
	/// ziyuan is checked against every price before a purchase and lowered through
	/// MaoMoudle.reduceFood. mao rises in newMao and upstarMao and falls with each merge or
	/// removal, and the price getters use it, capped at 限制数量, as the key into the consume table.
	/// </summary>
	public struct ZHI
	{
		public long ziyuan;

		public int mao;
	}

	/// <summary>
	/// One entry per spawned cat in a tier list. type is the tier index plus one (1 to 5), matching
	/// MaoAward.type. Entries with isExe set are skipped by merges and removals and counted by
	/// getChuzhengMao. Because this is a struct, reading an entry out of an ArrayList gives an
	/// unboxed copy, so changing that copy leaves the list unchanged.
	/// </summary>
	public struct MaoXinXi
	{
		public int type;

		public int style;

		public GameObject obj;

		public bool isExe;
	}

	public struct XiaoHao
	{
		public int baimao;

		public int lanmao;

		public int heimao;

		public int hongmao;

		public int jumao;
	}

	/// <summary>
	/// Id counter handed to each new cat as MaoMove.index. In this class it is only reset in Start
	/// and incremented, so ids stay distinct after removals. Merges, 删除猫 and 升星几率出现黄猫 match cats by
	/// this index.
	/// </summary>
	public int maoAll = 0;

	/// <summary>
	/// Prefabs indexed by tier 0 to 4. newMao passes its tier index straight in, while upstarMao
	/// takes a 1-based type and subtracts one.
	/// </summary>
	public GameObject[] maoObj;

	public GameMain GMmanager;

	public GameObject mainCamera;

	public GameObject tishichuangkou;

	/// <summary>
	/// Feeding count of the host. detectionExpAlter scales the host by 1 + growUp / BigNum,
	/// getJumaoNum keys its price on it, and 检测拟态 and Big reset it to 0 when 拟态 advances.
	/// </summary>
	public int growUp = 1;

	public Main_Jumao.ZHI mZhi;

	/// <summary>
	/// Base scale captured in Start before any growth is applied. detectionExpAlter always grows
	/// from this value instead of compounding the current scale.
	/// </summary>
	public Vector3 OldScale = new Vector3(0f, 0f, 0f);

	public GameObject[] shengjilizi;

	/// <summary>
	/// Start overwrites this with 1500, so 1500 feedings double the host's size: growUp 1500 gives
	/// OldScale × (1 + 1500 / 1500).
	/// </summary>
	public float BigNum = 300f;

	public float randNum = 0.5f;

	/// <summary>
	/// Per-tier counters. y is how many cats of the tier exist, x how many of those count as 拟态,
	/// and z how many have isExe set (written by getChuzhengMao). Start replaces the nonzero x
	/// defaults of these inspector values with zero.
	/// </summary>
	public Vector3 baimao = new Vector3(0f, 0f, 0f);

	public Vector3 heimao = new Vector3(1f, 0f, 0f);

	public Vector3 lanmao = new Vector3(2f, 0f, 0f);

	public Vector3 hongmao = new Vector3(3f, 0f, 0f);

	public Vector3 huangmao = new Vector3(4f, 0f, 0f);

	/// <summary>
	/// Live entries per tier in spawn order. initLayout places them in the order baimaoList,
	/// heimaoList, lanmaoList, hongmaoList, huangmaoList, and tier index 1 from newMao goes to
	/// heimaoList while tier index 2 goes to lanmaoList.
	/// </summary>
	public ArrayList baimaoList = new ArrayList();

	public ArrayList heimaoList = new ArrayList();

	public ArrayList lanmaoList = new ArrayList();

	public ArrayList hongmaoList = new ArrayList();

	public ArrayList huangmaoList = new ArrayList();

	public ArrayList baimaoexp = new ArrayList();

	public ArrayList heimaoexp = new ArrayList();

	public ArrayList lanmaoexp = new ArrayList();

	public ArrayList hongmaoexp = new ArrayList();

	public ArrayList huangmaoexp = new ArrayList();

	public Main_Jumao.XiaoHao mXiaohao;

	/// <summary>
	/// One callback slot shared by both popup kinds. tishichuangkouxieru and 奖励窗口写入 overwrite it,
	/// and tishichuangkoudianji or 奖励窗口点击 run whatever was stored last.
	/// </summary>
	public Action tishihuidiao;

	public float diPoi;

	public float layerAdd;

	/// <summary>
	/// Number of live cats and also the next free slot in Layout.maoObj. Purchases compare it with
	/// 限制数量 plus 0, 1, 2 or 3 depending on the tier bought.
	/// </summary>
	public int maoSize;

	/// <summary>
	/// Set to 50 in initAndCreateAllMao and compared with the x of GMmanager.getCurLevel() to
	/// decide when feeding advances 拟态.
	/// </summary>
	public int maxLevel;

	/// <summary>
	/// FixedUpdate calls initLayout once this many seconds have passed since layoutTimeStart.
	/// </summary>
	public float layoutTime = 2f;

	public float layoutTimeStart;

	private float beishu = 5f;

	public GameObject 经验条;

	public GameObject m经验条;

	public GameObject 食用效果;

	public GameObject tishixinxi;

	/// <summary>
	/// Start of the current 600-second window after which 数值增量 may grow.
	/// </summary>
	public float 开始时间;

	/// <summary>
	/// Last time FixedUpdate tried to open a timed reward slot; it tries again once 20 seconds have
	/// passed.
	/// </summary>
	public float 上一次刷新时间;

	/// <summary>
	/// Compared with whole minutes since DateTime's default value in initAndCreateAllMao, so it is
	/// read as a count of minutes.
	/// </summary>
	public int 上次下线时间;

	/// <summary>
	/// Size given to each timed reward slot when it opens. Starting at 100 and growing by 30 while
	/// under 500, the values run 130, 160 … 490 and stop at 520.
	/// </summary>
	public int 数值增量;

	/// <summary>
	/// 0 until 确认停止移动 sets it to 1. While it is 0, 停止猫移动功能 offers the ad instead of toggling, and
	/// 停止所有猫行动 and 开始所有猫移动 leave the cats alone.
	/// </summary>
	public int 停止移动;

	/// <summary>
	/// Values 0 to 3. It selects which 形态 child 检测拟态 shows, multiplies the feeding price by 10, 100
	/// or 1000, and adds 拟态 × 2 to 总收益.
	/// </summary>
	public int 拟态;

	private bool bannerEnable;

	private bool interstitialEnable;

	private bool rewardEnable;

	/// <summary>
	/// Cat cap used by the price getters and purchase checks. Start sets 60, and FixedUpdate
	/// replaces it with the current mZhi.mao after prolonged low frame rate.
	/// </summary>
	public int 限制数量;

	/// <summary>
	/// Bonus terms summed by 计算满星拟态猫 into 总收益 and shown by 增益窗口打开; 系统增益 is written only by the
	/// frame-rate check in FixedUpdate.
	/// </summary>
	public float 系统增益;

	public float 满星猫增益;

	public float 拟态猫增益;

	public float 时间增益;

	public float 等级增益;

	public float 拟态收益;

	public float 总收益;

	/// <summary>
	/// Sixty heights filled once by 遣散所有猫, which detects the first call because a fresh array's
	/// first y is 0, below the 0.1 test.
	/// </summary>
	private Vector2[] 遣散点 = new Vector2[60];

	/// <summary>
	/// Time of the next blink, set 3 to 6 seconds ahead each time one plays.
	/// </summary>
	private float pre眨眼;

	/// <summary>
	/// Set by 停止所有猫移动 and 取消所有猫碰撞, cleared by 打开所有猫碰撞 and 开始所有猫移动.
	/// </summary>
	public bool 停止猫咪移动;

	/// <summary>
	/// Counts 10-second samples taken under 30 FPS. When it passes 10 the cap is recomputed and the
	/// counter restarts from 0.
	/// </summary>
	private int fpsUp;

	private float fpstime;

	/// <summary>
	/// Time before which Big skips the eating effect, so the effect and its sound play at most once
	/// per 0.12 seconds.
	/// </summary>
	private float bigbgmtime = 0f;

	/// <summary>
	/// Looked up lazily by the first longBig call; later longBig calls and Big write its
	/// durationThreshold.
	/// </summary>
	private jumaoshiyong jumaoshiyongs;

	public int maoNum;

	/// <summary>
	/// Freeze toggle state used by 停止猫移动功能. While true, newMao and upstarMao give each new cat 控制键
	/// = true so newcomers join the frozen state.
	/// </summary>
	public bool movekey;

	/// <summary>
	/// Sets the starting food prices, the 1500 growth divisor and the cat cap of 60, then builds
	/// the scene. The lookups after SoundManager.Init sit in try blocks, so a missing object skips
	/// only its block and the rest of Start still runs.
	/// </summary>
	private void Start()
	{
		停止猫咪移动 = false;
		限制数量 = 60;
		baimao = new Vector3(0f, 0f, 0f);
		heimao = new Vector3(0f, 0f, 0f);
		lanmao = new Vector3(0f, 0f, 0f);
		hongmao = new Vector3(0f, 0f, 0f);
		huangmao = new Vector3(0f, 0f, 0f);
		// Only x and y are copied, so the stored z is 0; the scale written by detectionExpAlter is
		// 2D as well.
		OldScale = new Vector3(base.gameObject.transform.localScale.x, base.gameObject.transform.localScale.y);
		mXiaohao.baimao = 20;
		mXiaohao.heimao = 40;
		mXiaohao.lanmao = 80;
		mXiaohao.hongmao = 120;
		BigNum = 1500f;
		maoAll = 0;
		数值增量 = 100;
		拟态 = 0;
		layoutTimeStart = Time.time;
		// Disabled here; tishichuangkouxieru and tishichuangkouguanbi re-enable this Animator
		// before playing their clips.
		GameObject.Find("Canvas").transform.Find("tishichuangkou").GetComponent<Animator>().enabled = false;
		SoundManager.Instance.Init();
		try
		{
			GMmanager = GameObject.Find("bg_map").GetComponent<GameMain>();
		}
		catch
		{
		}
		try
		{
			mainCamera = GameObject.Find("Main Camera");
		}
		catch
		{
		}
		try
		{
			// Depends on GMmanager from the lookup above; if that lookup failed this call throws
			// and only this block is skipped.
			GMmanager.initCloseAnima();
		}
		catch
		{
		}
		try
		{
			// Loads saved data and spawns the cats. It must run before syncStoreShow and 计算满星拟态猫,
			// which read the tier lists, the level and the cat count.
			initAndCreateAllMao();
		}
		catch
		{
		}
		try
		{
			syncStoreShow();
		}
		catch
		{
		}
		try
		{
			经验条 = GameObject.Find("Main").transform.Find("Canvas").transform.Find("经验条").gameObject;
			食用效果 = GameObject.Find("Main").transform.Find("食用效果").gameObject;
		}
		catch
		{
		}
		// Runs outside any try block, so an exception thrown here leaves Start.
		计算满星拟态猫();
	}

	private void Update()
	{
	}

	/// <summary>
	/// Adds the y component of 计算满星, the 拟态 count, over all five tier lists.
	/// </summary>
	public int 获得拟态猫数量()
	{
		return (int)计算满星(baimaoList).y + (int)计算满星(heimaoList).y + (int)计算满星(lanmaoList).y + (int)计算满星(hongmaoList).y + (int)计算满星(huangmaoList).y;
	}

	/// <summary>
	/// Recomputes every bonus term and writes 总收益 to the ziyuanshuliang label. Example: 12
	/// full-star cats, 3 拟态 cats, level 20, 拟态 1, 总游戏时间 60 and 系统增益 0 give 2 + 2 + 1.2 + 0.3 + 6 +
	/// 0 = 11.5.
	/// </summary>
	public void 计算满星拟态猫()
	{
		if (GMmanager == null)
		{
			GMmanager = GameObject.Find("bg_map").GetComponent<GameMain>();
		}
		int fullStarCount = 0;
		int mimicCount = 0;
		Vector2 counts = 计算满星(baimaoList);
		fullStarCount += (int)counts.x;
		mimicCount += (int)counts.y;
		counts = 计算满星(heimaoList);
		fullStarCount += (int)counts.x;
		mimicCount += (int)counts.y;
		counts = 计算满星(lanmaoList);
		fullStarCount += (int)counts.x;
		mimicCount += (int)counts.y;
		counts = 计算满星(hongmaoList);
		fullStarCount += (int)counts.x;
		mimicCount += (int)counts.y;
		counts = 计算满星(huangmaoList);
		fullStarCount += (int)counts.x;
		mimicCount += (int)counts.y;
		满星猫增益 = fullStarCount / 10f;
		拟态猫增益 = mimicCount / 10f;
		等级增益 = GMmanager.getCurLevel().x / 10f;
		// Level 50 divided by 10 is 5, which is raised to 6.
		if (等级增益 == 5f)
		{
			等级增益 = 6f;
		}
		// 拟态 1, 2 or 3 gives 2, 4 or 6.
		拟态收益 = (拟态 != 0) ? (拟态 * 2) : 0;
		// From 总游戏时间 60 onward this term stays at 6.
		时间增益 = ((GMmanager.总游戏时间 / 10 > 6) ? 6 : (GMmanager.总游戏时间 / 10));
		总收益 = 等级增益 + 拟态收益 + 满星猫增益 + 拟态猫增益 + 时间增益 + 系统增益;
		// Labels are written inside try, so a missing child stops only the label update; the
		// computed values are already stored.
		try
		{
			if (GameObject.Find("ziyuanshuliang") != null)
			{
				GameObject.Find("ziyuanshuliang").transform.Find("增益").GetComponent<Text>().text = "*" + 总收益;
			}
			if (GameObject.Find("biaoti") != null)
			{
				GameObject.Find("biaoti").transform.Find("Text").GetComponent<Text>().text = GMmanager.分数时间.ToString();
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Returns (full-star count, 拟态 count) for one tier list. A cat is full-star when MaoMove.星级
	/// equals MaoAward.type + 1, so type 1 needs 2 stars and type 5 needs 6. Entries whose obj has
	/// been destroyed compare equal to null under Unity's object comparison and are skipped.
	/// </summary>
	private Vector2 计算满星(ArrayList list)
	{
		int fullStarCount = 0;
		int mimicCount = 0;
		for (int i = 0; i < list.Count; i++)
		{
			GameObject obj = ((Main_Jumao.MaoXinXi)list[i]).obj;
			if (obj == null)
			{
				continue;
			}
			if (obj.GetComponent<MaoMove>().星级 == obj.GetComponent<MaoAward>().type + 1)
			{
				fullStarCount++;
			}
			if (obj.GetComponent<MaoMove>().拟态 != 0)
			{
				mimicCount++;
			}
		}
		return new Vector2(fullStarCount, mimicCount);
	}

	/// <summary>
	/// Each physics step applies 拟态 changes, adapts the cat cap to low frame rate, rebuilds the
	/// layout every layoutTime seconds, opens at most one timed reward slot every 20 seconds and
	/// plays a blink every 3 to 6 seconds.
	/// </summary>
	private void FixedUpdate()
	{
		检测拟态();
		// A sample is taken at most once per 10 seconds, and only samples under 30 FPS count.
		if (Time.time - fpstime > 10f && GameObject.Find("Main Camera").GetComponent<fps>().m_CurrentFps < 30 && fpsUp > -10)
		{
			fpstime = Time.time;
			fpsUp++;
		}
		// Eleven slow samples are needed, so this first happens after at least 110 seconds of
		// play.
		if (fpsUp > 10)
		{
			限制数量 = mZhi.mao;
			fpsUp = 0;
			// Integer division. With a cap of 30 the bonus is 60 / 6 = 10, and with a cap of 12 it
			// is 60 / 2 = 30. A cap under 10 divides by 1.
			系统增益 = 60 / Mathf.Max(限制数量 / 5, 1);
			if (系统增益 > 36f)
			{
				// Only a divisor of 1 gives more than 36, so a cap under 10 yields 6 rather than
				// 60.
				系统增益 = 6f;
			}
		}
		if (GMmanager == null)
		{
			GMmanager = GameObject.Find("bg_map").GetComponent<GameMain>();
		}
		if (Time.time - layoutTimeStart > layoutTime)
		{
			layoutTimeStart = Time.time;
			initLayout();
		}
		// Opens the first hidden child among 1 to 20 of 时限奖励 and stops. If all 20 are shown,
		// nothing opens, and the timer still restarts.
		if (Time.time - 上一次刷新时间 > 20f)
		{
			for (int i = 1; i <= 20; i++)
			{
				if (!GameObject.Find("时限奖励").transform.Find(i.ToString()).gameObject.activeInHierarchy)
				{
					GameObject.Find("时限奖励").transform.Find(i.ToString()).gameObject.SetActive(true);
					// Growth happens only when a slot opens and at most once per 600 seconds, so
					// slots opened in between share the same size.
					if (Time.time - 开始时间 > 600f && 数值增量 < 500)
					{
						开始时间 = Time.time;
						数值增量 += 30;
					}
					GameObject.Find("时限奖励").transform.Find(i.ToString()).gameObject.GetComponent<timeOverAward>().size = 数值增量;
					break;
				}
			}
			上一次刷新时间 = Time.time;
		}
		if (Time.time > pre眨眼)
		{
			// The next blink is scheduled before the checks, so the timer advances even while 拟态
			// is 0 and no animation plays.
			pre眨眼 = Time.time + UnityEngine.Random.Range(3f, 6f);
			if (拟态 == 1)
			{
				// The head Animator is enabled before Play, and Play with time 0 restarts the eye
				// clip from its first frame.
				base.transform.Find("形态1").transform.Find("图").transform.Find("头").GetComponent<Animator>().enabled = true;
				base.transform.Find("形态1").transform.Find("图").transform.Find("头").GetComponent<Animator>().Play("橘猫1眼睛", 0, 0f);
			}
			if (拟态 == 2)
			{
				base.transform.Find("形态2").transform.Find("图").transform.Find("头").GetComponent<Animator>().enabled = true;
				base.transform.Find("形态2").transform.Find("图").transform.Find("头").GetComponent<Animator>().Play("橘猫2眼睛", 0, 0f);
			}
			if (拟态 == 3)
			{
				base.transform.Find("形态3").transform.Find("图").transform.Find("橘猫3头").GetComponent<Animator>().enabled = true;
				base.transform.Find("形态3").transform.Find("图").transform.Find("橘猫3头").GetComponent<Animator>().Play("橘猫3眼睛", 0, 0f);
			}
		}
	}

	private void LateUpdate()
	{
		// Writing the scale in LateUpdate means any other change to the host's scale during the
		// frame is overwritten by the growth scale.
		detectionExpAlter();
	}

	public void detectionExpAlter()
	{
		// Example: OldScale 0.5 and growUp 300 give 0.5 + 0.5 × 300 / 1500 = 0.6; item_caocong
		// grows from 0.1 the same way, to 0.12.
		base.gameObject.transform.localScale = new Vector3(OldScale.x + OldScale.x * (growUp / BigNum), OldScale.y + OldScale.y * (growUp / BigNum));
		GameObject.Find("item_caocong").transform.localScale = new Vector3(0.1f + 0.1f * (growUp / BigNum), 0.1f + 0.1f * (growUp / BigNum));
		// Runs after the scale is written, because setdiPoi derives the ground offset from the new
		// localScale.x.
		setdiPoi();
	}

	public void loadConsume()
	{
		for (int i = 1; i < GMmanager.jsonConfig.consume.Count; i++)
		{
			_ = GMmanager.jsonConfig.consume[i.ToString()];
		}
	}

	/// <summary>
	/// Price key is mZhi.mao capped at 限制数量, with 0 mapped to 1. Example: 75 cats under a cap of 60
	/// read the entry for 60.
	/// </summary>
	public int getBaimaoNum()
	{
		int level = (mZhi.mao > 限制数量) ? 限制数量 : mZhi.mao;
		if (level == 0)
		{
			level = 1;
		}
		return (int)GMmanager.jsonConfig.consume[level.ToString()]["baimao"];
	}

	/// <summary>
	/// Same key rule as getBaimaoNum, reading the heimao field of the consume entry.
	/// </summary>
	public int getHeimaoNum()
	{
		int level = (mZhi.mao > 限制数量) ? 限制数量 : mZhi.mao;
		if (level == 0)
		{
			level = 1;
		}
		return (int)GMmanager.jsonConfig.consume[level.ToString()]["heimao"];
	}

	/// <summary>
	/// Same key rule as getBaimaoNum, reading the lanmao field.
	/// </summary>
	public int getLanmaoNum()
	{
		int level = (mZhi.mao > 限制数量) ? 限制数量 : mZhi.mao;
		if (level == 0)
		{
			level = 1;
		}
		return (int)GMmanager.jsonConfig.consume[level.ToString()]["lanmao"];
	}

	/// <summary>
	/// Same key rule as getBaimaoNum, reading the hongmao field.
	/// </summary>
	public int getHongmaoNum()
	{
		int level = (mZhi.mao > 限制数量) ? 限制数量 : mZhi.mao;
		if (level == 0)
		{
			level = 1;
		}
		return (int)GMmanager.jsonConfig.consume[level.ToString()]["hongmao"];
	}

	/// <summary>
	/// Returns the threshold that jilv compares with a roll from 0 to 199, using the capped cat
	/// count as key; here the zero test is on mZhi.mao itself.
	/// </summary>
	public int getHuangmaoNum(int sizes)
	{
		int level = (mZhi.mao > 限制数量) ? 限制数量 : mZhi.mao;
		if (mZhi.mao == 0)
		{
			level = 1;
		}
		return (int)GMmanager.jsonConfig.consume[level.ToString()]["huangmao"];
	}

	/// <summary>
	/// Key is growUp capped at 5000, with 0 mapped to 1, read from the jumao table. Example: a
	/// table value of 40 at 拟态 2 costs 40 × 100 = 4000.
	/// </summary>
	public int getJumaoNum()
	{
		int level = (growUp > 5000) ? 5000 : growUp;
		if (level == 0)
		{
			level = 1;
		}
		int cost = (int)GMmanager.jsonConfig.jumao[level.ToString()]["jumao"];
		if (拟态 == 1)
		{
			cost *= 10;
		}
		if (拟态 == 2)
		{
			cost *= 100;
		}
		if (拟态 == 3)
		{
			cost *= 1000;
		}
		return cost;
	}

	/// <summary>
	/// Raises the y count of tier index 0 to 4; any other value changes nothing. It spawns no
	/// object and leaves the lists, maoSize and mZhi.mao alone.
	/// </summary>
	public void addMao(int value)
	{
		if (value == 0)
		{
			baimao.y += 1f;
		}
		if (value == 1)
		{
			heimao.y += 1f;
		}
		if (value == 2)
		{
			lanmao.y += 1f;
		}
		if (value == 3)
		{
			hongmao.y += 1f;
		}
		if (value == 4)
		{
			huangmao.y += 1f;
		}
	}

	/// <summary>
	/// Shows the ad, then sets ExampleScript.type to 1. The other ad requests in this class use
	/// types 2, 3, 4, 5, 7 and 9.
	/// </summary>
	public void big获取资源()
	{
		GameObject.Find("Main Camera").GetComponent<ExampleScript>().ShowAd(false);
		GameObject.Find("Main Camera").GetComponent<ExampleScript>().type = 1;
	}

	public void 确认获取资源()
	{
	}

	/// <summary>
	/// At max level the form advances, up to form 3, growth resets to 0, and the method calls itself
	/// once to switch visuals. After the reset the level is no longer max, so the recursion stops.
	/// </summary>
	public void 检测拟态()
	{
		// Because FixedUpdate calls this, reaching maxLevel advances 拟态 without any click.
		if (GMmanager.getCurLevel().x == maxLevel && 拟态 < 3)
		{
			拟态++;
			growUp = 0;
			检测拟态();
			GMmanager.saveData();
		}
		// Each branch swaps children only while the wanted 形态 child is inactive, so the calls made
		// every physics step do nothing once it shows.
		if (拟态 == 1)
		{
			if (!base.gameObject.transform.Find("形态1").gameObject.activeInHierarchy)
			{
				// Hides the host's base-body children before the chosen 形态 child is shown.
				关闭橘猫形态1();
				base.gameObject.transform.Find("形态1").gameObject.SetActive(value: true);
				base.gameObject.transform.Find("形态2").gameObject.SetActive(value: false);
				base.gameObject.transform.Find("形态3").gameObject.SetActive(value: false);
			}
		}
		else if (拟态 == 2)
		{
			if (!base.gameObject.transform.Find("形态2").gameObject.activeInHierarchy)
			{
				关闭橘猫形态1();
				base.gameObject.transform.Find("形态1").gameObject.SetActive(value: false);
				base.gameObject.transform.Find("形态2").gameObject.SetActive(value: true);
				base.gameObject.transform.Find("形态3").gameObject.SetActive(value: false);
			}
		}
		else if (拟态 == 3 && !base.gameObject.transform.Find("形态3").gameObject.activeInHierarchy)
		{
			关闭橘猫形态1();
			base.gameObject.transform.Find("形态1").gameObject.SetActive(value: false);
			base.gameObject.transform.Find("形态2").gameObject.SetActive(value: false);
			base.gameObject.transform.Find("形态3").gameObject.SetActive(value: true);
		}
	}

	/// <summary>
	/// Hides six children of the host so that only the 形态 child chosen by 检测拟态 stays visible.
	/// </summary>
	public void 关闭橘猫形态1()
	{
		base.gameObject.transform.Find("bone").gameObject.SetActive(value: false);
		base.gameObject.transform.Find("shenti").gameObject.SetActive(value: false);
		base.gameObject.transform.Find("biaoqing").gameObject.SetActive(value: false);
		base.gameObject.transform.Find("putongzui").gameObject.SetActive(value: false);
		base.gameObject.transform.Find("小猫").gameObject.SetActive(value: false);
		base.gameObject.transform.Find("daoju").gameObject.SetActive(value: false);
	}

	/// <summary>
	/// Feeds the host once. At maxLevel it advances 拟态 instead of feeding; otherwise it spends the
	/// price, adds one growUp, saves and shows the eating effect.
	/// </summary>
	public void Big()
	{
		int jumaoNum = getJumaoNum();
		// The check is >=, so a price equal to ziyuan is refused. Example: price 50 with ziyuan 50
		// opens the ad popup.
		if (jumaoNum >= mZhi.ziyuan)
		{
			奖励窗口写入("资源不足, 是否观看广告以获得 一个亿 资源？", big获取资源, 41);
			SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
			return;
		}
		if (GMmanager.getCurLevel().x == maxLevel)
		{
			if (拟态 == 3)
			{
				xieRuTishi("已经满级了哟~");
				SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
				return;
			}
			jumaoshiyongs.durationThreshold = 0.015f;
			拟态++;
			growUp = 0;
			检测拟态();
			GMmanager.saveData();
		}
		else
		{
			// longBig fills the bar from the y to the z of getCurLevel(), so z is the growUp value
			// that ends the level; this message shows on the feeding that lands on it.
			if (GMmanager.getCurLevel().z == growUp + 1)
			{
				if (GMmanager.getCurLevel().x == maxLevel)
				{
					xieRuTishi("满级！！！");
				}
				else
				{
					xieRuTishi("Lv+1！");
					SoundManager.Instance.PlayEffect(SoundName.shengjile);
				}
				xieRuTishi("Lv+1！");
			}
			// The price is spent before saveData runs, so the save includes the spend and the new
			// growUp.
			base.gameObject.GetComponent<MaoMoudle>().reduceFood(jumaoNum);
			GameObject.Find("shezhi").GetComponent<mUIScript>().gengxinJiemian();
			addGrowUpExp(1);
			GMmanager.saveData();
			// Effect and sound play only when Time.time is past bigbgmtime, which is then moved
			// 0.12 seconds ahead.
			if (Time.time - bigbgmtime > 0f)
			{
				GameObject effect = UnityEngine.Object.Instantiate(食用效果);
				effect.SetActive(value: true);
				effect.GetComponent<shiyongxiaoguo>().调用 = 空回调;
				// The effect travels from its own statePos toward the host's local position.
				effect.GetComponent<shiyongxiaoguo>().mubiao = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y);
				effect.transform.localPosition = new Vector3(effect.GetComponent<shiyongxiaoguo>().statePos.x, effect.GetComponent<shiyongxiaoguo>().statePos.y);
				SoundManager.Instance.PlayEffect(SoundName.chidongxi);
				bigbgmtime = Time.time + 0.12f;
			}
		}
	}

	private void 空回调()
	{
	}

	/// <summary>
	/// One step of hold-to-feed. It tunes the hold interval, calls Big, updates the bar fill, fades
	/// the bar in and recomputes bonuses. m経验条 is used here without a null check, so newLongBig or
	/// exitBig must have created it first.
	/// </summary>
	public void longBig()
	{
		if (GMmanager.getCurLevel().x == maxLevel)
		{
			return;
		}
		// The first call only finds jumaoshiyong; later calls set durationThreshold to 0.015 /
		// level, for example 0.0015 at level 10.
		if (jumaoshiyongs == null)
		{
			jumaoshiyongs = GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas").transform.Find("store")
				.transform.Find("jumaoshiyong")
				.GetComponent<jumaoshiyong>();
		}
		else if (GMmanager.getCurLevel().x != 0f)
		{
			jumaoshiyongs.durationThreshold = 0.015f / GMmanager.getCurLevel().x;
		}
		Big();
		if (m经验条.activeInHierarchy)
		{
			Vector3 curLevel = GMmanager.getCurLevel();
			// Example: a level spanning y 100 to z 200 with growUp 150 gives (150 − 100) / (200 −
			// 100) = 0.5.
			float fillAmount = (growUp - curLevel.y) / (curLevel.z - curLevel.y);
			m经验条.GetComponent<Image>().fillAmount = fillAmount;
		}
		// Alpha rises 0.25 per call, so four calls bring the bar from the 0 set in newLongBig to
		// fully visible.
		if (m经验条.GetComponent<CanvasGroup>().alpha < 1f)
		{
			m经验条.GetComponent<CanvasGroup>().alpha += 0.25f;
		}
		// Image alpha is 0.5 plus level / 100, for example 0.7 at level 20; it multiplies with the
		// CanvasGroup fade.
		m经验条.GetComponent<Image>().color = new Color(m经验条.GetComponent<Image>().color.r, m经验条.GetComponent<Image>().color.g, m经验条.GetComponent<Image>().color.b, 0.5f + GMmanager.getCurLevel().x / 100f);
		计算满星拟态猫();
	}

	/// <summary>
	/// Shows the level bar over the host. On first use it is cloned from 经验条 under Main/Canvas;
	/// each time it is re-shown it is scaled by the host scale minus 0.5 (host scale 0.6 gives 1.1)
	/// and reset to alpha 0.
	/// </summary>
	public void newLongBig()
	{
		if (GMmanager.getCurLevel().x == maxLevel)
		{
			return;
		}
		if (m经验条 == null)
		{
			m经验条 = UnityEngine.Object.Instantiate(经验条);
			m经验条.transform.parent = GameObject.Find("Main").transform.Find("Canvas");
		}
		if (!m经验条.activeInHierarchy)
		{
			m经验条.SetActive(value: true);
			m经验条.transform.localScale = new Vector3(1f + (base.gameObject.transform.localScale.x - 0.5f), 1f + (base.gameObject.transform.localScale.y - 0.5f));
			m经验条.GetComponent<CanvasGroup>().alpha = 0f;
		}
		// Repositioned on every call, so the bar follows the host while it moves.
		m经验条.transform.localPosition = WorldToUGUIPosition(GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas")
			.GetComponent<RectTransform>(), GameObject.Find("Main Camera").GetComponent<Camera>(), base.gameObject.transform.position);
	}

	/// <summary>
	/// Hides the level bar. It creates the bar first when none exists, so a later longBig finds it.
	/// </summary>
	public void exitBig()
	{
		if (m经验条 == null)
		{
			m经验条 = UnityEngine.Object.Instantiate(经验条);
			m经验条.transform.parent = GameObject.Find("Main").transform.Find("Canvas");
		}
		if (m经验条.activeInHierarchy)
		{
			m经验条.SetActive(value: false);
		}
	}

	/// <summary>
	/// Converts a world point to viewport coordinates 0 to 1 and then to coordinates measured from
	/// the canvas centre. Example: a canvas 1080 wide and viewport x 0.75 give 1080 × 0.75 − 540 =
	/// 270. That matches localPosition for a direct child when the canvas pivot is at its centre.
	/// </summary>
	public static Vector2 WorldToUGUIPosition(RectTransform canvasRectTransform, Camera camera, Vector3 worldPosition)
	{
		Vector2 viewport = camera.WorldToViewportPoint(worldPosition);
		return new Vector2(canvasRectTransform.rect.width * viewport.x - canvasRectTransform.rect.width / 2f, canvasRectTransform.rect.height * viewport.y - canvasRectTransform.rect.height / 2f);
	}

	public void ceshiAddGrow()
	{
		addGrowUpExp(1);
	}

	/// <summary>
	/// Adds 100 through MaoMoudle.addFood with no checks.
	/// </summary>
	public void ceshiAddFood()
	{
		base.gameObject.GetComponent<MaoMoudle>().addFood(100L);
	}

	/// <summary>
	/// Growth entry point for Big and ceshiAddGrow. After raising growUp it refreshes the scale,
	/// ground offset, day label and store prices, since getJumaoNum keys on growUp.
	/// </summary>
	public void addGrowUpExp(int addNum)
	{
		growUp += addNum;
		detectionExpAlter();
		setdiPoi();
		syncBiaoti();
		syncStoreShow();
	}

	public void syncBiaoti()
	{
		GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas")
			.transform.Find("biaoti")
			.transform.Find("xianshi")
			.GetComponent<Text>()
			.text = "第" + GMmanager.总游戏时间 + "天";
	}

	/// <summary>
	/// Reward is 100000000 plus 100000000 times 拟态 when the level and 拟态 are both above 0, and
	/// times 1 otherwise. Example: 拟态 2 gives 300000000, and 拟态 0 gives 200000000.
	/// </summary>
	public void guanggaoJiangli()
	{
		int reward = 100000000 + 100000000 * ((GMmanager.getCurLevel().x / 10f * 拟态 > 0f) ? 拟态 : 1);
		GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas")
			.transform.Find("jiangli")
			.gameObject.SetActive(value: true);
		GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas")
			.transform.Find("jiangli")
			.gameObject.GetComponent<Animator>()
			.enabled = true;
		GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas")
			.transform.Find("jiangli")
			.gameObject.GetComponent<Animator>()
			.Play("guanyuwomen");
		GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas")
			.transform.Find("jangliguangbi")
			.gameObject.SetActive(value: true);
		GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas")
			.transform.Find("jiangli")
			.transform.Find("Text")
			.gameObject.GetComponent<Text>()
			.text = reward.ToString();
		// Every value the formula above can produce is over 10000000, so the font is set to 48 on
		// each call.
		if (reward > 10000000)
		{
			GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas")
				.transform.Find("jiangli")
				.transform.Find("Text")
				.gameObject.GetComponent<Text>()
				.fontSize = 48;
		}
		base.gameObject.GetComponent<MaoMoudle>().addFood(reward);
	}

	/// <summary>
	/// Plays the closing clip guanyuwomen1 and hides jangliguangbi; jiangli stays active so the
	/// clip can play on it.
	/// </summary>
	public void closeJiangli()
	{
		GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas")
			.transform.Find("jiangli")
			.gameObject.SetActive(value: true);
		GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas")
			.transform.Find("jangliguangbi")
			.gameObject.SetActive(value: false);
		GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas")
			.transform.Find("jiangli")
			.gameObject.GetComponent<Animator>()
			.enabled = true;
		GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas")
			.transform.Find("jiangli")
			.gameObject.GetComponent<Animator>()
			.Play("guanyuwomen1");
	}

	/// <summary>
	/// Asks first; only confirming the popup runs kanguanggao2, which requests ad type 7.
	/// </summary>
	public void kanGuanggao()
	{
		奖励窗口写入("是否观看广告以获得 一个亿 奖励？", kanguanggao2, 41);
	}

	public void kanguanggao2()
	{
		GameObject.Find("Main Camera").GetComponent<ExampleScript>().ShowAd(false);
		GameObject.Find("Main Camera").GetComponent<ExampleScript>().type = 7;
	}

	public void 白猫升级看广告()
	{
		GameObject.Find("Main Camera").GetComponent<ExampleScript>().ShowAd(false);
		GameObject.Find("Main Camera").GetComponent<ExampleScript>().type = 2;
	}

	/// <summary>
	/// Buys one tier-0 cat. The cap and price checks come first, and a price equal to ziyuan is
	/// refused. A jilv win turns the purchase into a free tier-4 cat through addHuangmao; otherwise
	/// the price is spent and a tier-0 cat spawns at the host.
	/// </summary>
	public void addBaimao()
	{
		if (maoSize >= 限制数量)
		{
			xieRuTishi("已达到最大上限, 请选择升级猫咪！");
			return;
		}
		int baimaoNum = getBaimaoNum();
		if (baimaoNum >= mZhi.ziyuan)
		{
			奖励窗口写入("资源不足, 是否观看广告以获得 一个亿 资源？", 白猫升级看广告, 41);
			SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
			return;
		}
		if (jilv((int)baimao.y))
		{
			addHuangmao(base.gameObject.transform.position);
		}
		else
		{
			base.gameObject.GetComponent<MaoMoudle>().reduceFood(baimaoNum);
			baimao.y += 1f;
			// A default Vector2 has x 0, which newMao reads as spawning at the host position.
			GameObject newCat = newMao(0, default(Vector2));
			// The new cat's collider is enabled only while a storeBack object exists in the scene.
			if (GameObject.Find("storeBack") != null)
			{
				newCat.GetComponent<BoxCollider2D>().enabled = true;
			}
			GMmanager.saveData();
			SoundManager.Instance.PlayEffect(SoundName.goumai);
			initLayout();
		}
	}

	public void 黑猫升级看广告()
	{
		GameObject.Find("Main Camera").GetComponent<ExampleScript>().ShowAd(false);
		GameObject.Find("Main Camera").GetComponent<ExampleScript>().type = 3;
	}

	/// <summary>
	/// Merges two full-star, non-拟态 tier-0 cats without isExe into one tier-1 cat placed where the
	/// first was found. The cap check admits maoSize up to 限制数量, one more than addBaimao, and the
	/// merge lowers the count by one overall.
	/// </summary>
	public void addHeimao()
	{
		if (maoSize >= 限制数量 + 1)
		{
			xieRuTishi("已达到最大上限, 请选择升级猫咪！");
			return;
		}
		Vector2 mergePos = base.gameObject.transform.position;
		int heimaoNum = getHeimaoNum();
		if (heimaoNum >= mZhi.ziyuan)
		{
			奖励窗口写入("资源不足, 是否观看广告以获得 一个亿 资源？", big获取资源, 41);
			SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
		}
		else
		{
			// baimao.y is a quick pre-check; the loop that follows counts only the eligible cats.
			if (baimao.y < 2f)
			{
				SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
				xieRuTishi("没有可以升级的猫咪！\n需要2只满级的小白猫哦~");
				return;
			}
			int readyCount = 0;
			for (int i = 0; i < baimaoList.Count; i++)
			{
				Main_Jumao.MaoXinXi mMaoXinXi = (Main_Jumao.MaoXinXi)baimaoList[i];
				if (!mMaoXinXi.isExe)
				{
					GameObject cat = mMaoXinXi.obj;
					if (cat.GetComponent<MaoMove>().星级 >= cat.GetComponent<MaoAward>().type + 1 && cat.GetComponent<MaoMove>().拟态 == 0)
					{
						readyCount++;
					}
				}
			}
			if (readyCount < 2)
			{
				SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
				xieRuTishi("没有可以升级的猫咪！\n需要2只满级的小白猫哦~");
				return;
			}
			if (readyCount >= 2)
			{
				// Finds the first eligible cat at j, removes it, then looks for the second from j.
				// After RemoveAt(j) the entry that followed sits at j, so no cat is skipped.
				for (int j = 0; j < baimaoList.Count; j++)
				{
					Main_Jumao.MaoXinXi mMaoXinXi2 = (Main_Jumao.MaoXinXi)baimaoList[j];
					if (mMaoXinXi2.isExe)
					{
						continue;
					}
					GameObject firstCat = mMaoXinXi2.obj;
					if (firstCat.GetComponent<MaoMove>().星级 < firstCat.GetComponent<MaoAward>().type + 1 || firstCat.GetComponent<MaoMove>().拟态 != 0)
					{
						continue;
					}
					mergePos = new Vector2(firstCat.transform.position.x, firstCat.transform.position.y);
					firstCat.GetComponent<maoButton>().消失();
					UnityEngine.Object.Destroy(firstCat);
					baimaoList.RemoveAt(j);
					for (int k = j; k < baimaoList.Count; k++)
					{
						Main_Jumao.MaoXinXi mMaoXinXi3 = (Main_Jumao.MaoXinXi)baimaoList[k];
						if (!mMaoXinXi3.isExe)
						{
							GameObject otherCat = mMaoXinXi3.obj;
							if (otherCat.GetComponent<MaoMove>().星级 >= otherCat.GetComponent<MaoAward>().type + 1 && otherCat.GetComponent<MaoMove>().拟态 == 0)
							{
								Vector2 otherPos = new Vector2(otherCat.transform.position.x, otherCat.transform.position.y);
								otherCat.GetComponent<maoButton>().消失();
								UnityEngine.Object.Destroy(otherCat);
								baimaoList.RemoveAt(k);
								// The particle starts at the second cat and flies to mergePos,
								// where the new cat will appear.
								GameObject particle = UnityEngine.Object.Instantiate(shengjilizi[0]);
								particle.transform.position = new Vector3(otherPos.x, otherPos.y);
								particle.GetComponent<shengjiMove>().mubiaodian = new Vector2(mergePos.x, mergePos.y);
								break;
							}
						}
					}
					// Every count drops by 2 together: maoSize, baimao.y, mZhi.mao and MaoMoudle's
					// size.
					maoSize -= 2;
					baimao.y -= 2f;
					mZhi.mao -= 2;
					base.gameObject.GetComponent<MaoMoudle>().deleteMaoSize(2);
					SoundManager.Instance.PlayEffect(SoundName.tisheng);
					break;
				}
			}
			else
			{
				xieRuTishi("猫咪出征中！");
				SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
			}
			// The roll happens after the merge, so on a win the two cats are still consumed, no
			// price is paid, and a tier-4 cat appears at mergePos instead.
			if (jilv((int)heimao.y))
			{
				addHuangmao(mergePos);
				return;
			}
			base.gameObject.GetComponent<MaoMoudle>().reduceFood(heimaoNum);
			heimao.y += 1f;
			// newMao moves the cat to the host if mergePos.x happens to be exactly 0.
			GameObject newCat = newMao(1, mergePos);
			newCat.GetComponent<MaoMove>().shengjixiaoguo();
			if (GameObject.Find("storeBack") != null)
			{
				newCat.GetComponent<BoxCollider2D>().enabled = true;
			}
			GMmanager.saveData();
			initLayout();
		}
	}

	public void 蓝猫升级看广告()
	{
		GameObject.Find("Main Camera").GetComponent<ExampleScript>().ShowAd(false);
		GameObject.Find("Main Camera").GetComponent<ExampleScript>().type = 4;
	}

	/// <summary>
	/// Same flow as addHeimao, with three full-star tier-1 cats becoming one tier-2 cat. The inner
	/// pass runs twice, each time starting at j. Example: eligible cats at 1, 3 and 4; removing 1
	/// shifts the others to 2 and 3, and each pass then removes the one found at 2.
	/// </summary>
	public void addLanmao()
	{
		if (maoSize >= 限制数量 + 2)
		{
			xieRuTishi("已达到最大上限, 请选择升级猫咪！");
			return;
		}
		int lanmaoNum = getLanmaoNum();
		Vector2 mergePos = default(Vector2);
		if (lanmaoNum >= mZhi.ziyuan)
		{
			奖励窗口写入("资源不足, 是否观看广告以获得 一个亿 资源？", 蓝猫升级看广告, 41);
			SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
		}
		else
		{
			if (heimao.y < 3f)
			{
				SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
				xieRuTishi("没有可以升级的猫咪！\n需要3只满级的小灰猫哦~");
				return;
			}
			int readyCount = 0;
			for (int i = 0; i < heimaoList.Count; i++)
			{
				Main_Jumao.MaoXinXi mMaoXinXi = (Main_Jumao.MaoXinXi)heimaoList[i];
				if (!mMaoXinXi.isExe)
				{
					GameObject cat = mMaoXinXi.obj;
					if (cat.GetComponent<MaoMove>().星级 >= cat.GetComponent<MaoAward>().type + 1 && cat.GetComponent<MaoMove>().拟态 == 0)
					{
						readyCount++;
					}
				}
			}
			if (readyCount < 3)
			{
				SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
				xieRuTishi("没有可以升级的猫咪！\n需要3只满级的小灰猫哦~");
				return;
			}
			if (readyCount >= 3)
			{
				for (int j = 0; j < heimaoList.Count; j++)
				{
					Main_Jumao.MaoXinXi mMaoXinXi2 = (Main_Jumao.MaoXinXi)heimaoList[j];
					if (mMaoXinXi2.isExe)
					{
						continue;
					}
					GameObject firstCat = mMaoXinXi2.obj;
					if (firstCat.GetComponent<MaoMove>().星级 < firstCat.GetComponent<MaoAward>().type + 1 || firstCat.GetComponent<MaoMove>().拟态 != 0)
					{
						continue;
					}
					mergePos = new Vector2(firstCat.transform.position.x, firstCat.transform.position.y);
					firstCat.GetComponent<maoButton>().消失();
					UnityEngine.Object.Destroy(firstCat);
					heimaoList.RemoveAt(j);
					for (int k = 0; k < 2; k++)
					{
						for (int l = j; l < heimaoList.Count; l++)
						{
							Main_Jumao.MaoXinXi mMaoXinXi3 = (Main_Jumao.MaoXinXi)heimaoList[l];
							if (!mMaoXinXi3.isExe)
							{
								GameObject otherCat = mMaoXinXi3.obj;
								if (otherCat.GetComponent<MaoMove>().星级 >= otherCat.GetComponent<MaoAward>().type + 1 && otherCat.GetComponent<MaoMove>().拟态 == 0)
								{
									Vector2 otherPos = new Vector2(otherCat.transform.position.x, otherCat.transform.position.y);
									otherCat.GetComponent<maoButton>().消失();
									UnityEngine.Object.Destroy(otherCat);
									heimaoList.RemoveAt(l);
									GameObject particle = UnityEngine.Object.Instantiate(shengjilizi[1]);
									particle.transform.position = new Vector3(otherPos.x, otherPos.y);
									particle.GetComponent<shengjiMove>().mubiaodian = new Vector2(mergePos.x, mergePos.y);
									break;
								}
							}
						}
					}
					// maoSize, heimao.y, mZhi.mao and MaoMoudle's size each drop by 3.
					maoSize -= 3;
					heimao.y -= 3f;
					mZhi.mao -= 3;
					base.gameObject.GetComponent<MaoMoudle>().deleteMaoSize(3);
					SoundManager.Instance.PlayEffect(SoundName.tisheng);
					break;
				}
			}
			else
			{
				xieRuTishi("猫咪出征中！");
				SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
			}
			if (jilv((int)lanmao.y))
			{
				addHuangmao(mergePos);
				return;
			}
			base.gameObject.GetComponent<MaoMoudle>().reduceFood(lanmaoNum);
			lanmao.y += 1f;
			GameObject newCat = newMao(2, mergePos);
			newCat.GetComponent<MaoMove>().shengjixiaoguo();
			if (GameObject.Find("storeBack") != null)
			{
				newCat.GetComponent<BoxCollider2D>().enabled = true;
			}
			GMmanager.saveData();
			initLayout();
		}
	}

	public void 红猫升级看广告()
	{
		GameObject.Find("Main Camera").GetComponent<ExampleScript>().ShowAd(false);
		GameObject.Find("Main Camera").GetComponent<ExampleScript>().type = 5;
	}

	/// <summary>
	/// Same flow as addHeimao, with four full-star tier-2 cats becoming one tier-3 cat; the inner
	/// pass runs three times from j and the cap allows 限制数量 + 3.
	/// </summary>
	public void addHongmao()
	{
		if (maoSize >= 限制数量 + 3)
		{
			xieRuTishi("已达到最大上限, 请选择升级猫咪！");
			return;
		}
		int hongmaoNum = getHongmaoNum();
		Vector2 mergePos = default(Vector2);
		if (hongmaoNum >= mZhi.ziyuan)
		{
			奖励窗口写入("资源不足, 是否观看广告以获得 一个亿 资源？", 红猫升级看广告, 41);
			SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
		}
		else
		{
			if (lanmao.y < 4f)
			{
				SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
				xieRuTishi("没有可以升级的猫咪！\n需要4只满级的小蓝猫哦~");
				return;
			}
			int readyCount = 0;
			for (int i = 0; i < lanmaoList.Count; i++)
			{
				Main_Jumao.MaoXinXi mMaoXinXi = (Main_Jumao.MaoXinXi)lanmaoList[i];
				if (!mMaoXinXi.isExe)
				{
					GameObject cat = mMaoXinXi.obj;
					if (cat.GetComponent<MaoMove>().星级 >= cat.GetComponent<MaoAward>().type + 1 && cat.GetComponent<MaoMove>().拟态 == 0)
					{
						readyCount++;
					}
				}
			}
			if (readyCount < 4)
			{
				SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
				xieRuTishi("没有可以升级的猫咪！\n需要4只满级的小蓝猫哦~");
				return;
			}
			if (readyCount >= 4)
			{
				for (int j = 0; j < lanmaoList.Count; j++)
				{
					Main_Jumao.MaoXinXi mMaoXinXi2 = (Main_Jumao.MaoXinXi)lanmaoList[j];
					if (mMaoXinXi2.isExe)
					{
						continue;
					}
					GameObject firstCat = mMaoXinXi2.obj;
					if (firstCat.GetComponent<MaoMove>().星级 < firstCat.GetComponent<MaoAward>().type + 1 || firstCat.GetComponent<MaoMove>().拟态 != 0)
					{
						continue;
					}
					mergePos = new Vector2(firstCat.transform.position.x, firstCat.transform.position.y);
					firstCat.GetComponent<maoButton>().消失();
					UnityEngine.Object.Destroy(firstCat);
					lanmaoList.RemoveAt(j);
					for (int k = 0; k < 3; k++)
					{
						for (int l = j; l < lanmaoList.Count; l++)
						{
							Main_Jumao.MaoXinXi mMaoXinXi3 = (Main_Jumao.MaoXinXi)lanmaoList[l];
							if (!mMaoXinXi3.isExe)
							{
								GameObject otherCat = mMaoXinXi3.obj;
								if (otherCat.GetComponent<MaoMove>().星级 >= otherCat.GetComponent<MaoAward>().type + 1 && otherCat.GetComponent<MaoMove>().拟态 == 0)
								{
									Vector2 otherPos = new Vector2(otherCat.transform.position.x, otherCat.transform.position.y);
									otherCat.GetComponent<maoButton>().消失();
									UnityEngine.Object.Destroy(otherCat);
									lanmaoList.RemoveAt(l);
									GameObject particle = UnityEngine.Object.Instantiate(shengjilizi[2]);
									particle.transform.position = new Vector3(otherPos.x, otherPos.y);
									particle.GetComponent<shengjiMove>().mubiaodian = new Vector2(mergePos.x, mergePos.y);
									break;
								}
							}
						}
					}
					// lanmao.y, maoSize, mZhi.mao and MaoMoudle's size each drop by 4.
					lanmao.y -= 4f;
					maoSize -= 4;
					mZhi.mao -= 4;
					base.gameObject.GetComponent<MaoMoudle>().deleteMaoSize(4);
					SoundManager.Instance.PlayEffect(SoundName.tisheng);
					break;
				}
			}
			else
			{
				xieRuTishi("猫咪出征中！");
				SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
			}
			if (jilv((int)hongmao.y))
			{
				addHuangmao(mergePos);
				return;
			}
			base.gameObject.GetComponent<MaoMoudle>().reduceFood(hongmaoNum);
			hongmao.y += 1f;
			GameObject newCat = newMao(3, mergePos);
			newCat.GetComponent<MaoMove>().shengjixiaoguo();
			if (GameObject.Find("storeBack") != null)
			{
				newCat.GetComponent<BoxCollider2D>().enabled = true;
			}
			GMmanager.saveData();
			initLayout();
		}
	}

	/// <summary>
	/// Play at normalized time 0 restarts levelup even while it is running, so back-to-back calls
	/// show only the latest text.
	/// </summary>
	public void xieRuTishi(string text)
	{
		tishixinxi.GetComponent<Text>().text = text;
		tishixinxi.SetActive(value: true);
		tishixinxi.GetComponent<Animator>().enabled = true;
		tishixinxi.GetComponent<Animator>().Play("levelup", -1, 0f);
	}

	public void clickBeizi()
	{
		SoundManager.Instance.PlayEffect(SoundName.chuzheng);
	}

	public void clickPutong()
	{
		SoundManager.Instance.PlayEffect(SoundName.click);
	}

	/// <summary>
	/// Maps MaoAward.type 1 to 5 to its tier list. Any other type gets a new empty list, so a
	/// search in it finds nothing.
	/// </summary>
	public ArrayList 获取猫类型list(GameObject obj)
	{
		switch (obj.GetComponent<MaoAward>().type)
		{
		case 1:
			return baimaoList;
		case 2:
			return heimaoList;
		case 3:
			return lanmaoList;
		case 4:
			return hongmaoList;
		case 5:
			return huangmaoList;
		default:
			return new ArrayList();
		}
	}

	/// <summary>
	/// Random.Range with int bounds returns 1 to 9999, and values under 500 pass, 499 in 9999. Cats
	/// with 拟态 or of type 5 never convert. The cat is found by MaoMove.index; if no entry matches,
	/// nothing changes and no tier-4 cat is made.
	/// </summary>
	public void 升星几率出现黄猫(GameObject obj)
	{
		if (UnityEngine.Random.Range(1, 10000) >= 500 || obj.GetComponent<MaoMove>().拟态 != 0 || obj.GetComponent<MaoAward>().type == 5)
		{
			return;
		}
		ArrayList list = 获取猫类型list(obj);
		bool removed = false;
		for (int i = 0; i < list.Count; i++)
		{
			Main_Jumao.MaoXinXi mMaoXinXi = (Main_Jumao.MaoXinXi)list[i];
			if (!mMaoXinXi.isExe)
			{
				GameObject cat = mMaoXinXi.obj;
				if (cat.GetComponent<MaoMove>().index == obj.GetComponent<MaoMove>().index)
				{
					cat.GetComponent<maoButton>().消失();
					UnityEngine.Object.Destroy(cat);
					list.RemoveAt(i);
					removed = true;
					break;
				}
			}
		}
		if (!removed)
		{
			return;
		}
		switch (obj.GetComponent<MaoAward>().type)
		{
		case 1:
			baimao.y -= 1f;
			break;
		case 2:
			heimao.y -= 1f;
			break;
		case 3:
			lanmao.y -= 1f;
			break;
		case 4:
			hongmao.y -= 1f;
			break;
		case 5:
			huangmao.y -= 1f;
			break;
		}
		// The counts drop by one here and newMao raises them again inside addHuangmao, so the
		// total stays the same and the cat only changes tier.
		maoSize--;
		mZhi.mao--;
		base.gameObject.GetComponent<MaoMoudle>().deleteMaoSize(1);
		SoundManager.Instance.PlayEffect(SoundName.tisheng);
		// Destroy takes effect at the end of the frame, so the position can still be read here.
		addHuangmao(obj.transform.localPosition);
	}

	/// <summary>
	/// Adds a tier-4 cat at poi without spending anything and without a cap check; the caller
	/// decides when this happens.
	/// </summary>
	public void addHuangmao(Vector2 poi)
	{
		huangmao.y += 1f;
		GameObject cat = newMao(4, poi);
		cat.GetComponent<MaoMove>().shengjixiaoguo();
		GMmanager.saveData();
		initLayout();
	}

	/// <summary>
	/// Example: a threshold of 10 wins when the roll is 0 to 9, 10 in 200. A threshold of 0 never
	/// wins, and 200 or more always wins.
	/// </summary>
	public bool jilv(int size)
	{
		if (UnityEngine.Random.Range(0, 200) < getHuangmaoNum(size))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Closes the generic popup, hides its blocker and runs tishihuidiao, which holds whatever
	/// callback the last popup request stored.
	/// </summary>
	public void tishichuangkoudianji()
	{
		tishichuangkou.GetComponent<Animator>().Play("guanyuwomen1");
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("tishichuangkouguanbi")
			.gameObject.SetActive(value: false);
		tishihuidiao();
		SoundManager.Instance.PlayEffect(SoundName.zhanting);
	}

	/// <summary>
	/// An active tishichuangkouguanbi marks the popup as open; while it is, new requests are
	/// dropped and the first message stays until closed.
	/// </summary>
	public void tishichuangkouxieru(string str, Action ac, int fontsize = 41)
	{
		if (GameObject.Find("Main").transform.Find("Canvas").transform.Find("tishichuangkouguanbi").gameObject.active)
		{
			return;
		}
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("tishichuangkouguanbi")
			.gameObject.SetActive(value: true);
		tishihuidiao = ac;
		tishichuangkou.gameObject.SetActive(value: true);
		tishichuangkou.transform.Find("Text").GetComponent<Text>().text = str;
		tishichuangkou.transform.Find("Text").GetComponent<Text>().fontSize = fontsize;
		tishichuangkou.GetComponent<Animator>().enabled = true;
		tishichuangkou.GetComponent<Animator>().Play("guanyuwomen");
		SoundManager.Instance.PlayEffect(SoundName.zhanting);
	}

	/// <summary>
	/// Dismisses the generic popup without running the stored callback.
	/// </summary>
	public void tishichuangkouguanbi()
	{
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("tishichuangkouguanbi")
			.gameObject.SetActive(value: false);
		tishichuangkou.GetComponent<Animator>().enabled = true;
		tishichuangkou.GetComponent<Animator>().Play("guanyuwomen1");
		SoundManager.Instance.PlayEffect(SoundName.zhanting);
	}

	/// <summary>
	/// Confirms the reward popup and runs tishihuidiao, the callback stored by the last popup
	/// request.
	/// </summary>
	public void 奖励窗口点击()
	{
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("奖励窗口")
			.GetComponent<Animator>()
			.Play("guanyuwomen1");
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("奖励窗口关闭")
			.gameObject.SetActive(value: false);
		tishihuidiao();
		SoundManager.Instance.PlayEffect(SoundName.zhanting);
	}

	/// <summary>
	/// Same gate as tishichuangkouxieru with 奖励窗口关闭 as the marker. Every shortfall prompt comes
	/// through here, so a second one while the window is open shows nothing.
	/// </summary>
	public void 奖励窗口写入(string str, Action ac, int fontsize = 41)
	{
		if (GameObject.Find("Main").transform.Find("Canvas").transform.Find("奖励窗口关闭").gameObject.active)
		{
			return;
		}
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("奖励窗口关闭")
			.gameObject.SetActive(value: true);
		tishihuidiao = ac;
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("奖励窗口")
			.gameObject.SetActive(value: true);
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("奖励窗口")
			.transform.Find("Text")
			.GetComponent<Text>()
			.text = str;
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("奖励窗口")
			.transform.Find("Text")
			.GetComponent<Text>()
			.fontSize = fontsize;
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("奖励窗口")
			.GetComponent<Animator>()
			.enabled = true;
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("奖励窗口")
			.GetComponent<Animator>()
			.Play("guanyuwomen");
		SoundManager.Instance.PlayEffect(SoundName.zhanting);
	}

	/// <summary>
	/// Dismisses the reward popup without running the callback; the callback stays stored until the
	/// next request overwrites it.
	/// </summary>
	public void 奖励窗口关闭()
	{
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("奖励窗口关闭")
			.gameObject.SetActive(value: false);
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("奖励窗口")
			.GetComponent<Animator>()
			.enabled = true;
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("奖励窗口")
			.GetComponent<Animator>()
			.Play("guanyuwomen1");
		SoundManager.Instance.PlayEffect(SoundName.zhanting);
	}

	/// <summary>
	/// Shows the values last computed by 计算满星拟态猫 without recomputing them, gated like the other
	/// popups by its own marker object.
	/// </summary>
	public void 增益窗口打开()
	{
		if (GameObject.Find("Main").transform.Find("Canvas").transform.Find("增益窗口关闭").gameObject.active)
		{
			return;
		}
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("增益窗口关闭")
			.gameObject.SetActive(value: true);
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("增益窗口")
			.transform.Find("满星猫咪")
			.GetComponent<Text>()
			.text = 满星猫增益.ToString();
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("增益窗口")
			.transform.Find("娘化猫咪")
			.GetComponent<Text>()
			.text = 拟态猫增益.ToString();
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("增益窗口")
			.transform.Find("橘猫等级")
			.GetComponent<Text>()
			.text = 等级增益.ToString();
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("增益窗口")
			.transform.Find("橘猫娘化")
			.GetComponent<Text>()
			.text = 拟态收益.ToString();
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("增益窗口")
			.transform.Find("游戏时间")
			.GetComponent<Text>()
			.text = 时间增益.ToString();
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("增益窗口")
			.transform.Find("系统补偿")
			.GetComponent<Text>()
			.text = 系统增益.ToString();
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("增益窗口")
			.transform.Find("总倍数")
			.GetComponent<Text>()
			.text = 总收益.ToString();
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("增益窗口")
			.GetComponent<Animator>()
			.enabled = true;
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("增益窗口")
			.GetComponent<Animator>()
			.Play("guanyuwomen");
		SoundManager.Instance.PlayEffect(SoundName.zhanting);
	}

	public void 增益窗口关闭()
	{
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("增益窗口关闭")
			.gameObject.SetActive(value: false);
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("增益窗口")
			.GetComponent<Animator>()
			.enabled = true;
		GameObject.Find("Main").transform.Find("Canvas").transform.Find("增益窗口")
			.GetComponent<Animator>()
			.Play("guanyuwomen1");
		SoundManager.Instance.PlayEffect(SoundName.zhanting);
	}

	/// <summary>
	/// Refreshes the store labels: four tier prices, the feeding price or a full message from level
	/// 50 on, and dayCZSize minus curCZsize on the chuzheng label. newMao calls it, so prices keyed
	/// on the cat count update with every spawn.
	/// </summary>
	public void syncStoreShow()
	{
		GameObject store = GameObject.Find("Main_t").transform.Find("Main").transform.Find("Canvas")
			.transform.Find("store")
			.gameObject;
		store.transform.Find("baimao").transform.Find("Text").gameObject.GetComponent<Text>()
			.text = getBaimaoNum().ToString();
		store.transform.Find("heimao").transform.Find("Text").gameObject.GetComponent<Text>()
			.text = getHeimaoNum().ToString();
		store.transform.Find("lanmao").transform.Find("Text").gameObject.GetComponent<Text>()
			.text = getLanmaoNum().ToString();
		store.transform.Find("hongmao").transform.Find("Text").gameObject.GetComponent<Text>()
			.text = getHongmaoNum().ToString();
		if (GMmanager.getCurLevel().x >= 50f)
		{
			store.transform.Find("jumaoshiyong").transform.Find("Text1").gameObject.SetActive(value: false);
			store.transform.Find("jumaoshiyong").transform.Find("Text").GetComponent<Text>()
				.text = "你已经很胖了, 不能再吃了";
			store.transform.Find("jumaoshiyong").transform.Find("Text").GetComponent<Text>()
				.fontSize = 65;
		}
		else
		{
			store.transform.Find("jumaoshiyong").transform.Find("Text").gameObject.GetComponent<Text>()
				.text = getJumaoNum().ToString();
		}
		store.transform.Find("chuzheng").transform.Find("Text").gameObject.GetComponent<Text>()
			.text = (GMmanager.dayCZSize - GMmanager.curCZsize).ToString();
	}

	public void initAddmao(int mao, int style, bool 拟态)
	{
		initNewMao(mao, style, 拟态);
	}

	/// <summary>
	/// Spawns a cat of tier index 0 to 4 under maoguanli, gives it a random target within ±1.5,
	/// registers it in Layout.maoObj and its tier list, and raises mZhi.mao, maoSize and
	/// MaoMoudle's size by one. The tier's Vector3 count is left to the caller.
	/// </summary>
	public GameObject newMao(int mao, Vector2 pos)
	{
		Vector3 target = new Vector3(UnityEngine.Random.Range(-1.5f, 1.5f), UnityEngine.Random.Range(-1.5f, 1.5f));
		GameObject cat = UnityEngine.Object.Instantiate(maoObj[mao]);
		// maoSize is read before the increment, so names can repeat after cats are removed.
		cat.name = "mao" + maoSize;
		cat.transform.SetParent(GameObject.Find("maoguanli").transform);
		if (pos.x == 0f)
		{
			pos = base.gameObject.transform.position;
		}
		cat.transform.position = new Vector3(pos.x, pos.y, 10f);
		cat.GetComponent<MaoMove>().setTerget(target);
		cat.GetComponent<MaoMove>().setXianzhi(1.5f);
		base.gameObject.GetComponent<MaoMoudle>().addMaoSize(1);
		mZhi.mao += 1;
		layerAdd -= 0.1f;
		Main_Jumao.MaoXinXi value = default(Main_Jumao.MaoXinXi);
		value.style = 0;
		value.obj = cat;
		value.isExe = false;
		value.type = mao + 1;
		// The cat goes into slot maoSize before the increment; initLayout later repacks all slots
		// from the lists.
		base.gameObject.GetComponent<Layout>().maoObj[maoSize] = cat;
		maoSize++;
		cat.GetComponent<MaoMove>().index = maoAll;
		cat.GetComponent<MaoMove>().重置目标(false);
		maoAll++;
		if (mao == 0)
		{
			baimaoList.Add(value);
		}
		if (mao == 1)
		{
			heimaoList.Add(value);
		}
		if (mao == 2)
		{
			lanmaoList.Add(value);
		}
		if (mao == 3)
		{
			hongmaoList.Add(value);
		}
		if (mao == 4)
		{
			huangmaoList.Add(value);
		}
		if (movekey)
		{
			value.obj.GetComponent<MaoMove>().控制键 = true;
		}
		syncStoreShow();
		// Runs after mZhi.mao is raised, so the new count decides whether a maojiao opens.
		openMaojiao();
		return cat;
	}

	/// <summary>
	/// Removes from ls the entry without isExe whose MaoMove.index matches m0, then lowers m0's
	/// tier y by one (and x when m0 has 拟态), maoSize, mZhi.mao and MaoMoudle's size, and repacks
	/// the layout.
	/// </summary>
	public void 删除猫(ArrayList ls, GameObject m0)
	{
		for (int i = 0; i < ls.Count; i++)
		{
			Main_Jumao.MaoXinXi mMaoXinXi = (Main_Jumao.MaoXinXi)ls[i];
			if (!mMaoXinXi.isExe)
			{
				GameObject cat = mMaoXinXi.obj;
				if (cat.GetComponent<MaoMove>().index == m0.GetComponent<MaoMove>().index)
				{
					cat.GetComponent<maoButton>().消失();
					UnityEngine.Object.Destroy(cat);
					ls.RemoveAt(i);
					UnityEngine.Object.Instantiate(shengjilizi[2]);
					break;
				}
			}
		}
		switch (m0.GetComponent<MaoAward>().type)
		{
		case 1:
			baimao.y -= 1f;
			if (m0.GetComponent<MaoMove>().拟态 != 0)
			{
				baimao.x -= 1f;
			}
			break;
		case 2:
			heimao.y -= 1f;
			if (m0.GetComponent<MaoMove>().拟态 != 0)
			{
				heimao.x -= 1f;
			}
			break;
		case 3:
			lanmao.y -= 1f;
			if (m0.GetComponent<MaoMove>().拟态 != 0)
			{
				lanmao.x -= 1f;
			}
			break;
		case 4:
			hongmao.y -= 1f;
			if (m0.GetComponent<MaoMove>().拟态 != 0)
			{
				hongmao.x -= 1f;
			}
			break;
		case 5:
			huangmao.y -= 1f;
			if (m0.GetComponent<MaoMove>().拟态 != 0)
			{
				huangmao.x -= 1f;
			}
			break;
		}
		maoSize--;
		mZhi.mao--;
		base.gameObject.GetComponent<MaoMoudle>().deleteMaoSize(1);
		initLayout();
	}

	/// <summary>
	/// Replaces m0 with a cat of 1-based type mao at the same position. 删除猫 removes m0 and its
	/// counts, then the new cat is registered like in newMao but with both x and y of its tier
	/// raised, so it counts toward the tier's 拟态 total.
	/// </summary>
	public GameObject upstarMao(int mao, GameObject m0)
	{
		// The position is captured before 删除猫 destroys m0.
		Vector3 position = new Vector2(m0.transform.position.x, m0.transform.position.y);
		switch (m0.GetComponent<MaoAward>().type)
		{
		case 1:
			删除猫(baimaoList, m0);
			break;
		case 2:
			删除猫(heimaoList, m0);
			break;
		case 3:
			删除猫(lanmaoList, m0);
			break;
		case 4:
			删除猫(hongmaoList, m0);
			break;
		case 5:
			删除猫(huangmaoList, m0);
			break;
		}
		new Vector3(UnityEngine.Random.Range(-1.5f, 1.5f), UnityEngine.Random.Range(-1.5f, 1.5f));
		GameObject cat = UnityEngine.Object.Instantiate(maoObj[mao - 1]);
		cat.name = "mao" + maoSize;
		cat.transform.SetParent(GameObject.Find("maoguanli").transform);
		cat.transform.position = new Vector3(position.x, position.y, 10f);
		cat.GetComponent<MaoMove>().setXianzhi(1.5f);
		base.gameObject.GetComponent<MaoMoudle>().addMaoSize(1);
		mZhi.mao += 1;
		layerAdd -= 0.1f;
		Main_Jumao.MaoXinXi value = default(Main_Jumao.MaoXinXi);
		value.style = 0;
		value.obj = cat;
		value.isExe = false;
		value.type = mao;
		base.gameObject.GetComponent<Layout>().maoObj[maoSize] = cat;
		maoSize++;
		cat.GetComponent<MaoMove>().index = maoAll;
		cat.GetComponent<MaoMove>().重置目标(false);
		maoAll++;
		switch (mao)
		{
		case 1:
			baimao.y += 1f;
			baimao.x += 1f;
			baimaoList.Add(value);
			break;
		case 2:
			heimao.y += 1f;
			heimao.x += 1f;
			heimaoList.Add(value);
			break;
		case 3:
			lanmao.y += 1f;
			lanmao.x += 1f;
			lanmaoList.Add(value);
			break;
		case 4:
			hongmao.y += 1f;
			hongmao.x += 1f;
			hongmaoList.Add(value);
			break;
		case 5:
			huangmao.y += 1f;
			huangmao.x += 1f;
			huangmaoList.Add(value);
			break;
		}
		if (movekey)
		{
			value.obj.GetComponent<MaoMove>().控制键 = true;
		}
		syncStoreShow();
		GMmanager.saveData();
		openMaojiao();
		计算满星拟态猫();
		return cat;
	}

	/// <summary>
	/// Fills Layout.maoObj from slot 0 in list order, so a cat's slot is the size of the earlier
	/// lists plus its position. Example: with 3 baimao and 2 heimao entries the first lanmao cat
	/// goes to slot 5.
	/// </summary>
	public void initLayout()
	{
		int slot = 0;
		for (int i = 0; i < baimaoList.Count; i++)
		{
			base.gameObject.GetComponent<Layout>().maoObj[slot] = ((Main_Jumao.MaoXinXi)baimaoList[i]).obj;
			slot++;
		}
		for (int j = 0; j < heimaoList.Count; j++)
		{
			base.gameObject.GetComponent<Layout>().maoObj[slot] = ((Main_Jumao.MaoXinXi)heimaoList[j]).obj;
			slot++;
		}
		for (int k = 0; k < lanmaoList.Count; k++)
		{
			base.gameObject.GetComponent<Layout>().maoObj[slot] = ((Main_Jumao.MaoXinXi)lanmaoList[k]).obj;
			slot++;
		}
		for (int l = 0; l < hongmaoList.Count; l++)
		{
			base.gameObject.GetComponent<Layout>().maoObj[slot] = ((Main_Jumao.MaoXinXi)hongmaoList[l]).obj;
			slot++;
		}
		for (int m = 0; m < huangmaoList.Count; m++)
		{
			base.gameObject.GetComponent<Layout>().maoObj[slot] = ((Main_Jumao.MaoXinXi)huangmaoList[m]).obj;
			slot++;
		}
	}

	/// <summary>
	/// Cat counts 1, 5, 8, 12 and 15 open maojiao1 to maojiao5. It tests for equality and the
	/// conditions are exclusive, so each call opens at most one.
	/// </summary>
	public void openMaojiao()
	{
		if (mZhi.mao == 1)
		{
			addMaojiao(1);
		}
		if (mZhi.mao == 5)
		{
			addMaojiao(2);
		}
		if (mZhi.mao == 8)
		{
			addMaojiao(3);
		}
		if (mZhi.mao == 12)
		{
			addMaojiao(4);
		}
		if (mZhi.mao == 15)
		{
			addMaojiao(5);
		}
	}

	/// <summary>
	/// Initialises the maojiao once through isInit, then opens and plays it and raises
	/// GameMain.maojiao on every call.
	/// </summary>
	public void addMaojiao(int num)
	{
		if (!GameObject.Find("bg_map").transform.Find("maojiao" + num).GetComponent<MaoJiao>().isInit)
		{
			GameObject.Find("bg_map").transform.Find("maojiao" + num).GetComponent<MaoJiao>().initMaojiao();
		}
		GameObject.Find("bg_map").transform.Find("maojiao" + num).GetComponent<MaoJiao>().open();
		GameObject.Find("bg_map").transform.Find("maojiao" + num).GetComponent<MaoJiao>().play();
		GameObject.Find("bg_map").GetComponent<GameMain>().maojiao++;
	}

	public bool banner创建完成()
	{
		return false;
	}

	public bool inter创建完成()
	{
		return false;
	}

	public bool reward创建完成()
	{
		return false;
	}

	/// <summary>
	/// Load order matters: GameMain setup, the JSON config, then saved data. initNewBaimao reads
	/// baimao.y and the other counters, so they must hold the saved totals by then; Start zeroed
	/// them earlier.
	/// </summary>
	public void initAndCreateAllMao()
	{
		GMmanager.initMain();
		GMmanager.jsonConfig.initJson();
		GMmanager.loadDada();
		maxLevel = 50;
		for (int i = 1; i <= 5; i++)
		{
			initNewBaimao(i);
		}
		syncBiaoti();
		setdiPoi();
		detectionExpAlter();
		try
		{
			// Preloads reward ads on children 1 to 11 of 广告; the first missing child ends the loop
			// through the catch.
			for (int j = 1; j <= 11; j++)
			{
				GameObject.Find("广告").transform.Find(j.ToString()).GetComponent<Example>().LoadRewardAd();
			}
		}
		catch
		{
		}
		syncStoreShow();
		开始时间 = Time.time;
		// Whole minutes since DateTime's default value, compared with 上次下线时间. Each 30 minutes adds
		// a slot, capped at 21, and the loop opens slots 1 to count − 1. Example: 95 minutes gives
		// 95 / 30 + 1 = 4, so slots 1 to 3 open; a 上次下线时间 of 0 opens all 20.
		TimeSpan timeSpan = DateTime.Now - default(DateTime);
		int rewardCount = ((int)timeSpan.TotalMinutes - 上次下线时间) / 30 + 1;
		if (rewardCount > 21)
		{
			rewardCount = 21;
		}
		for (int k = 1; k < rewardCount; k++)
		{
			GameObject.Find("时限奖励").transform.Find(k.ToString()).gameObject.SetActive(value: true);
		}
		GameObject.Find("shezhi").gameObject.GetComponent<mUIScript>().gengxinJiemian();
	}

	/// <summary>
	/// Recreates the saved cats of 1-based type mao. The first outCount cats use this type's
	/// chuzhengdemao entries and pass their dian as style, and the first x cats are made with 拟态.
	/// Example: y 5, x 2 and one entry: cat 0 uses the entry with 拟态, cat 1 style 0 with 拟态, cats 2
	/// to 4 plain.
	/// </summary>
	public void initNewBaimao(int mao)
	{
		int outCount = 0;
		for (int i = 0; i < GMmanager.chuzhengdemao.Count; i++)
		{
			if (((GameMain.CZMaoXinXi)GMmanager.chuzhengdemao[i]).type == mao)
			{
				outCount++;
			}
		}
		int total = 0;
		int mimicLeft = 0;
		if (mao == 1)
		{
			total = (int)baimao.y;
			mimicLeft = (int)baimao.x;
		}
		if (mao == 2)
		{
			total = (int)heimao.y;
			mimicLeft = (int)heimao.x;
		}
		if (mao == 3)
		{
			total = (int)lanmao.y;
			mimicLeft = (int)lanmao.x;
		}
		if (mao == 4)
		{
			total = (int)hongmao.y;
			mimicLeft = (int)hongmao.x;
		}
		if (mao == 5)
		{
			total = (int)huangmao.y;
			mimicLeft = (int)huangmao.x;
		}
		for (int j = 0; j < total; j++)
		{
			bool isMimic = false;
			if (mimicLeft > 0)
			{
				isMimic = true;
				mimicLeft--;
			}
			if (j < outCount)
			{
				// Filters the whole chuzhengdemao list again on each pass and takes the j-th entry
				// of this type.
				GameMain.CZMaoXinXi cZMaoXinXi = Array.FindAll((GameMain.CZMaoXinXi[])GMmanager.chuzhengdemao.ToArray(typeof(GameMain.CZMaoXinXi)), (GameMain.CZMaoXinXi cz) => cz.type == mao)[j];
				initAddmao(cZMaoXinXi.type - 1, cZMaoXinXi.dian, isMimic);
			}
			else
			{
				initAddmao(mao - 1, 0, isMimic);
			}
		}
	}

	public void setdiPoi()
	{
		// Form 0 lifts the ground offset by 0.25, form 1 by 0.5, and forms 2 and 3 by 0.6.
		// For example, scale 1.2 in form 0 gives diPoi = -(0.6 - 0.25) = -0.35.
		float offset = ((拟态 != 0) ? ((拟态 == 1) ? (-0.5f) : ((拟态 == 2) ? (-0.6f) : (-0.6f))) : 0.25f);
		if (offset > 0f)
		{
			diPoi = -(base.gameObject.transform.localScale.x / 2f - offset);
		}
		if (offset < 0f)
		{
			diPoi = -base.gameObject.transform.localScale.x / 2f + Mathf.Abs(offset);
		}
		// Layout receives the same offset stored in diPoi.
		base.gameObject.GetComponent<Layout>().diPoi = diPoi;
	}

	/// <summary>
	/// Counts the isExe entries of 1-based type mao, stores the count in that counter's z and
	/// returns it; other values of mao return 0.
	/// </summary>
	public float getChuzhengMao(int mao)
	{
		maoNum = 0;
		if (mao == 1)
		{
			foreach (Main_Jumao.MaoXinXi info in baimaoList)
			{
				if (info.isExe)
				{
					maoNum++;
				}
			}
			baimao.z = maoNum;
		}
		if (mao == 2)
		{
			foreach (Main_Jumao.MaoXinXi info in heimaoList)
			{
				if (info.isExe)
				{
					maoNum++;
				}
			}
			heimao.z = maoNum;
		}
		if (mao == 3)
		{
			foreach (Main_Jumao.MaoXinXi info in lanmaoList)
			{
				if (info.isExe)
				{
					maoNum++;
				}
			}
			lanmao.z = maoNum;
		}
		if (mao == 4)
		{
			foreach (Main_Jumao.MaoXinXi info in hongmaoList)
			{
				if (info.isExe)
				{
					maoNum++;
				}
			}
			hongmao.z = maoNum;
		}
		if (mao == 5)
		{
			foreach (Main_Jumao.MaoXinXi info in huangmaoList)
			{
				if (info.isExe)
				{
					maoNum++;
				}
			}
			huangmao.z = maoNum;
		}
		return maoNum;
	}

	/// <summary>
	/// Spends resource for one experience point on a cat. Cost is the level table's exp × type × 2,
	/// times 星级 + 1 when 星级 &gt; 0, and times 10 with 拟态. Example: exp 5, type 3, 星级 2, no 拟态 gives
	/// 5 × 6 × 3 = 90.
	/// </summary>
	public void 增加猫经验(GameObject 猫)
	{
		MaoMove move = 猫.GetComponent<MaoMove>();
		// Full-star cats are refused with the error sound before any cost is computed.
		if (猫.GetComponent<MaoMove>().星级 >= 猫.GetComponent<MaoAward>().type + 1)
		{
			SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
			return;
		}
		if (move.经验 >= move.最大经验)
		{
			return;
		}
		int cost = 0;
		try
		{
			cost = (int)GMmanager.jsonConfig.level[猫.GetComponent<MaoAward>().type.ToString()]["exp"];
		}
		catch
		{
			SoundManager.Instance.PlayEffect(SoundName.feifacaozuo);
			return;
		}
		cost *= 猫.GetComponent<MaoAward>().type * 2;
		if (猫.GetComponent<MaoMove>().星级 != 0)
		{
			cost *= 猫.GetComponent<MaoMove>().星级 + 1;
		}
		if (move.拟态 != 0)
		{
			cost *= 10;
		}
		// A cost equal to ziyuan is refused, since the test is <=.
		if (mZhi.ziyuan <= cost)
		{
			return;
		}
		猫.GetComponent<MaoMove>().增加经验(1);
		base.gameObject.GetComponent<MaoMoudle>().reduceFood(cost);
		// A star is added only when 经验 equals 最大经验 right after this point; 经验 then returns to 0
		// and the body size is synced.
		if (move.经验 != move.最大经验)
		{
			return;
		}
		SoundManager.Instance.PlayEffect(SoundName.jiazaiwancheng);
		猫.GetComponent<MaoMove>().addStar();
		if (猫.GetComponent<MaoMove>().星级 == 猫.GetComponent<MaoAward>().type + 1)
		{
			猫.GetComponent<MaoMove>().经验 = 0;
			猫.GetComponent<MaoMove>().同步身体大小();
			// A type-4 cat that reaches full star also calls maoButton.jieshu.
			if (猫.GetComponent<MaoAward>().type == 4)
			{
				猫.GetComponent<maoButton>().jieshu();
			}
		}
		else
		{
			猫.GetComponent<MaoMove>().经验 = 0;
			猫.GetComponent<MaoMove>().同步身体大小();
		}
	}

	public void 停止增加猫经验(GameObject 猫)
	{
	}

	/// <summary>
	/// Locked (停止移动 0) opens the unlock ad popup. Unlocked, each call toggles movekey and sets or
	/// clears 最高级别控制 on the cats, with the bell sound.
	/// </summary>
	public void 停止猫移动功能()
	{
		if (停止移动 == 0)
		{
			奖励窗口写入("观看广告开启停止猫咪们移动的功能。\n升级操作时, 所有猫咪停止移动。\n点击铃铛后, 所有猫咪不再移动, 再次点击关闭。\n", 确定停止移动, 41);
		}
		else if (!movekey)
		{
			movekey = true;
			停止所有猫行动();
			SoundManager.Instance.PlayEffect(SoundName.lingdang);
		}
		else
		{
			movekey = false;
			开始所有猫行动();
			SoundManager.Instance.PlayEffect(SoundName.lingdang);
		}
	}

	public void 确定停止移动()
	{
		GameObject.Find("Main Camera").GetComponent<ExampleScript>().ShowAd(false);
		GameObject.Find("Main Camera").GetComponent<ExampleScript>().type = 9;
	}

	/// <summary>
	/// Unlocks the freeze feature for good and saves it.
	/// </summary>
	public void 确认停止移动()
	{
		停止移动 = 1;
		GMmanager.saveData();
	}

	/// <summary>
	/// Gives each other cat with isExe not 1 and 指定位置.x below 0 a target at its own x and one of
	/// the stored heights, then stops all cats with 指定位置 set. pointIndex runs across all five
	/// lists, so at most 60 cats can take a point.
	/// </summary>
	public void 遣散所有猫(GameObject mao)
	{
		// The 60 heights between 0.12 and 2.4 are drawn once; later calls reuse them in the same
		// order.
		if (遣散点[0].y < 0.1f)
		{
			for (int i = 0; i < 60; i++)
			{
				遣散点[i].y = UnityEngine.Random.Range(0.12f, 2.4f);
			}
		}
		int pointIndex = 0;
		for (int j = 0; j < baimaoList.Count; j++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)baimaoList[j]).obj;
			if (mao.GetComponent<MaoMove>().index != cat.GetComponent<MaoMove>().index && cat.GetComponent<MaoMove>().isExe != 1 && cat.GetComponent<MaoMove>().指定位置.x < 0f)
			{
				cat.GetComponent<MaoMove>().指定位置 = new Vector2(cat.transform.localPosition.x, 遣散点[pointIndex].y);
				cat.GetComponent<MaoMove>().指定位置暂停 = true;
				pointIndex++;
			}
		}
		for (int k = 0; k < heimaoList.Count; k++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)heimaoList[k]).obj;
			if (mao.GetComponent<MaoMove>().index != cat.GetComponent<MaoMove>().index && cat.GetComponent<MaoMove>().isExe != 1 && cat.GetComponent<MaoMove>().指定位置.x < 0f)
			{
				cat.GetComponent<MaoMove>().指定位置 = new Vector2(cat.transform.localPosition.x, 遣散点[pointIndex].y);
				cat.GetComponent<MaoMove>().指定位置暂停 = true;
				pointIndex++;
			}
		}
		for (int l = 0; l < lanmaoList.Count; l++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)lanmaoList[l]).obj;
			if (mao.GetComponent<MaoMove>().index != cat.GetComponent<MaoMove>().index && cat.GetComponent<MaoMove>().isExe != 1 && cat.GetComponent<MaoMove>().指定位置.x < 0f)
			{
				cat.GetComponent<MaoMove>().指定位置 = new Vector2(cat.transform.localPosition.x, 遣散点[pointIndex].y);
				cat.GetComponent<MaoMove>().指定位置暂停 = true;
				pointIndex++;
			}
		}
		for (int m = 0; m < hongmaoList.Count; m++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)hongmaoList[m]).obj;
			if (mao.GetComponent<MaoMove>().index != cat.GetComponent<MaoMove>().index && cat.GetComponent<MaoMove>().isExe != 1 && cat.GetComponent<MaoMove>().指定位置.x < 0f)
			{
				cat.GetComponent<MaoMove>().指定位置 = new Vector2(cat.transform.localPosition.x, 遣散点[pointIndex].y);
				cat.GetComponent<MaoMove>().指定位置暂停 = true;
				pointIndex++;
			}
		}
		for (int n = 0; n < huangmaoList.Count; n++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)huangmaoList[n]).obj;
			if (mao.GetComponent<MaoMove>().index != cat.GetComponent<MaoMove>().index && cat.GetComponent<MaoMove>().isExe != 1 && cat.GetComponent<MaoMove>().指定位置.x < 0f)
			{
				cat.GetComponent<MaoMove>().指定位置 = new Vector2(cat.transform.localPosition.x, 遣散点[pointIndex].y);
				cat.GetComponent<MaoMove>().指定位置暂停 = true;
				pointIndex++;
			}
		}
		// Passes no cat, so every stopped cat keeps its collider disabled.
		停止所有猫移动(null, 是否关闭主角: true, 指定位置: true);
	}

	/// <summary>
	/// Stops each cat with isExe not 1 and disables its collider. If mao is given and 是否关闭主角 is
	/// false, that cat's collider is enabled again afterwards, so it alone keeps one.
	/// </summary>
	public void 停止所有猫移动(GameObject mao = null, bool 是否关闭主角 = false, bool 指定位置 = false)
	{
		停止猫咪移动 = true;
		for (int i = 0; i < baimaoList.Count; i++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)baimaoList[i]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().停止移动(指定位置);
				cat.GetComponent<BoxCollider2D>().enabled = false;
			}
		}
		for (int j = 0; j < heimaoList.Count; j++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)heimaoList[j]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().停止移动(指定位置);
				cat.GetComponent<BoxCollider2D>().enabled = false;
			}
		}
		for (int k = 0; k < lanmaoList.Count; k++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)lanmaoList[k]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().停止移动(指定位置);
				cat.GetComponent<BoxCollider2D>().enabled = false;
			}
		}
		for (int l = 0; l < hongmaoList.Count; l++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)hongmaoList[l]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().停止移动(指定位置);
				cat.GetComponent<BoxCollider2D>().enabled = false;
			}
		}
		for (int m = 0; m < huangmaoList.Count; m++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)huangmaoList[m]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().停止移动(指定位置);
				cat.GetComponent<BoxCollider2D>().enabled = false;
			}
		}
		if ((bool)mao && !是否关闭主角)
		{
			mao.GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	/// <summary>
	/// Disables colliders without telling the cats to stop, though it still sets 停止猫咪移动.
	/// </summary>
	public void 取消所有猫碰撞()
	{
		停止猫咪移动 = true;
		for (int i = 0; i < baimaoList.Count; i++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)baimaoList[i]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<BoxCollider2D>().enabled = false;
			}
		}
		for (int j = 0; j < heimaoList.Count; j++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)heimaoList[j]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<BoxCollider2D>().enabled = false;
			}
		}
		for (int k = 0; k < lanmaoList.Count; k++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)lanmaoList[k]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<BoxCollider2D>().enabled = false;
			}
		}
		for (int l = 0; l < hongmaoList.Count; l++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)hongmaoList[l]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<BoxCollider2D>().enabled = false;
			}
		}
		for (int m = 0; m < huangmaoList.Count; m++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)huangmaoList[m]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<BoxCollider2D>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Re-enables colliders of cats with isExe not 1 and clears 停止猫咪移动 without restarting any
	/// movement.
	/// </summary>
	public void 打开所有猫碰撞()
	{
		停止猫咪移动 = false;
		for (int i = 0; i < baimaoList.Count; i++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)baimaoList[i]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		for (int j = 0; j < heimaoList.Count; j++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)heimaoList[j]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		for (int k = 0; k < lanmaoList.Count; k++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)lanmaoList[k]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		for (int l = 0; l < hongmaoList.Count; l++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)hongmaoList[l]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		for (int m = 0; m < huangmaoList.Count; m++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)huangmaoList[m]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<BoxCollider2D>().enabled = true;
			}
		}
	}

	/// <summary>
	/// Only clears 停止猫咪移动 while freezing is not unlocked. A null cat ends the whole pass, so
	/// cats in later lists are not restarted.
	/// </summary>
	public void 开始所有猫移动(bool 取消指定 = false)
	{
		停止猫咪移动 = false;
		if (停止移动 == 0)
		{
			return;
		}
		for (int i = 0; i < baimaoList.Count; i++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)baimaoList[i]).obj;
			if (cat == null)
			{
				return;
			}
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().重置目标(取消指定);
				cat.GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		for (int j = 0; j < heimaoList.Count; j++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)heimaoList[j]).obj;
			if (cat == null)
			{
				return;
			}
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().重置目标(取消指定);
				cat.GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		for (int k = 0; k < lanmaoList.Count; k++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)lanmaoList[k]).obj;
			if (cat == null)
			{
				return;
			}
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().重置目标(取消指定);
				cat.GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		for (int l = 0; l < hongmaoList.Count; l++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)hongmaoList[l]).obj;
			if (cat == null)
			{
				return;
			}
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().重置目标(取消指定);
				cat.GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		for (int m = 0; m < huangmaoList.Count; m++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)huangmaoList[m]).obj;
			if (cat == null)
			{
				return;
			}
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().重置目标(取消指定);
				cat.GetComponent<BoxCollider2D>().enabled = true;
			}
		}
	}

	/// <summary>
	/// Sets 最高级别控制 on each cat with isExe not 1, and does nothing until 停止移动 is unlocked.
	/// </summary>
	public void 停止所有猫行动()
	{
		if (停止移动 == 0)
		{
			return;
		}
		for (int i = 0; i < baimaoList.Count; i++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)baimaoList[i]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().最高级别控制 = true;
			}
		}
		for (int j = 0; j < heimaoList.Count; j++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)heimaoList[j]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().最高级别控制 = true;
			}
		}
		for (int k = 0; k < lanmaoList.Count; k++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)lanmaoList[k]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().最高级别控制 = true;
			}
		}
		for (int l = 0; l < hongmaoList.Count; l++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)hongmaoList[l]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().最高级别控制 = true;
			}
		}
		for (int m = 0; m < huangmaoList.Count; m++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)huangmaoList[m]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().最高级别控制 = true;
			}
		}
	}

	/// <summary>
	/// Clears 最高级别控制 on each cat with isExe not 1; unlike 停止所有猫行动 it has no unlock check.
	/// </summary>
	public void 开始所有猫行动()
	{
		for (int i = 0; i < baimaoList.Count; i++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)baimaoList[i]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().最高级别控制 = false;
			}
		}
		for (int j = 0; j < heimaoList.Count; j++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)heimaoList[j]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().最高级别控制 = false;
			}
		}
		for (int k = 0; k < lanmaoList.Count; k++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)lanmaoList[k]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().最高级别控制 = false;
			}
		}
		for (int l = 0; l < hongmaoList.Count; l++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)hongmaoList[l]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().最高级别控制 = false;
			}
		}
		for (int m = 0; m < huangmaoList.Count; m++)
		{
			GameObject cat = ((Main_Jumao.MaoXinXi)huangmaoList[m]).obj;
			if (cat.GetComponent<MaoMove>().isExe != 1)
			{
				cat.GetComponent<MaoMove>().最高级别控制 = false;
			}
		}
	}

	/// <summary>
	/// Returns 1 plus the 总收益 last computed by 计算满星拟态猫; for example 总收益 11.5 gives 12.5.
	/// </summary>
	public float 总倍数()
	{
		GMmanager.getCurLevel();
		return 1f + 总收益;
	}
}
