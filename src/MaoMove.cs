/*
 * Drives a cat's idle wandering on a PolyNav agent, switches its Animator between a standing clip
 * and a moving clip, and keeps its size, crown and star display in step with 经验 and 星级. Each
 * FixedUpdate, startMove counts ticks, re-sends terget to the agent and picks a new random target
 * once countSize passes MaxCountSize. animeChange then cross-fades whenever isRun and curClipName
 * disagree. A terget.x of -100 means no target: OnDestinationReached sets it and startMove then
 * stops moving the cat. 最高级别控制 and 指定位置暂停 freeze the wandering, while 重置目标 and 停止移动 change target
 * and state from outside.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using PolyNav;
using System.Runtime.Serialization.Formatters.Binary;
using LitJson;
using DG.Tweening;

/// <summary>
/// 猫咪闲游
/// </summary>
[RequireComponent(typeof(PolyNavAgent))]
public class MaoMove : MonoBehaviour
{ 
	/// <summary>
	/// Any nonzero style blocks random retargeting in startMove and forces the run state on.
	/// setStyle sets it and 重置目标 clears it.
	/// </summary>
	public int style = 0;
	/// <summary>
	/// Read and written only through getState and setState. Any nonzero value also blocks random
	/// retargeting.
	/// </summary>
	public int isExe = 0;
	public int 经验 = 0;
	/// <summary>
	/// Counts FixedUpdate ticks since the last random target and is compared against MaxCountSize.
	/// </summary>
	public int countSize = 0;
	/// <summary>
	/// Compared with transform.position and passed to the agent. An x at or below -99 marks the
	/// no-target state.
	/// </summary>
	public Vector3 terget = new Vector3(0f, 0f);
	public float speedUp = 0.5f;

	/// <summary>
	/// Redrawn at each retarget as Random.Range(fixationSize/2, fixationSize*3/2). With 500 this
	/// gives 250 to 749 ticks, because the int upper bound is exclusive.
	/// </summary>
	public int MaxCountSize = 500;
	public int fixationSize = 500;

	public int 最大经验 = 35;

	public float randNum = 1f;
	public float randNumY = 1.5f;

	/// <summary>
	/// 1 asks animeChange for the moving clip and 0 for the standing clip. Written through
	/// changeRunState.
	/// </summary>
	private  int isRun = 1;

	public float anchorPoi = -0.5f;
	Animator amt;
	int amimeRun = 0;
	bool standKey = false;

	bool isYidong = false;
	GameObject jumao;

	// 关键移动
	public bool isChushi = false;
	/// <summary>
	/// Holds "putong" or "yidong" once animeChange has switched, so each switch fires only once
	/// until isRun changes.
	/// </summary>
	public string curClipName = null;

	// 进入行走模式
	public bool isQiehuan = false;

	// 回归模式
	public bool isHuigui = false;

	// 设置基础 xy 的最大和最小
	public float xianzhiPoi = 1.5f;

	//运动特效
	public GameObject xiaoguo;

	public PolyNavAgent _polyAgent;
	public PolyNavAgent polyAgent
	{
		get
		{
			if (_polyAgent == null)
				_polyAgent = GetComponent<PolyNavAgent>();
			return _polyAgent;
		}
	}


	public float lizistart = 0.0f;
	public float lizitime = 0.3f;

	public int index;

	public bool 最高级别控制;
	public bool 控制键;

	//猫咪星级
	public int 星级;

	public Sprite[] 皇冠;

	public string 名字;

	//是否拟态
	public int 拟态;

	public float di;

	/// <summary>
	/// 检测animator must run before 检测皇冠, because it fills 名字, which 检测皇冠 uses to find the crown
	/// child.
	/// </summary>
	private void Start()
	{
		//重置闲游状态
		isHuigui = false;
		isQiehuan = false;
		//重置初始化动画模式
		isChushi = false;

		randNum = 1.5f;
		lizitime = 0.8f;


		randNumY = 3f;

		指定位置暂停 = false;

		// -100 is the same "nothing pinned" value that terget uses.
		指定位置.x = -100;
		指定位置.y = -100;



		检测animator();

		jumao = GameObject.Find("jumao");

		polyAgent.OnDestinationReached += OnDestinationReached;
		polyAgent.rotateSpeed = 10;
		polyAgent.maxSpeed = 1.2f;



		//检测猫咪是否有皇冠


		检测皇冠();

	}

	/// <summary>
	/// Picks the body child from MaoAward.type 1 to 5, adding "_nitai" when 拟态 &gt; 0. Other types
	/// leave amt unchanged. 名字 is overwritten only while it is shorter than 10 characters. For
	/// example, type 3 with 拟态 1 and an empty 名字 gives the child "lanmao_nitai", and 名字 becomes the
	/// same.
	/// </summary>
	public void 检测animator()
	{

		int 类型 = this.gameObject.GetComponent<MaoAward>().type;
		if (类型 == 1)
		{
			amt = transform.Find("baimao" + (拟态 > 0 ? "_nitai" : "")).gameObject.GetComponent<Animator>();
			if (名字.Length < 10)
			{
				名字 = "baimao" + (拟态 > 0 ? "_nitai" : "");
			}


		}
		if (类型 == 2)
		{
			amt = transform.Find("heimao" + (拟态 > 0 ? "_nitai" : "")).gameObject.GetComponent<Animator>();
			if (名字.Length < 10)
			{
				名字 = "heimao" + (拟态 > 0 ? "_nitai" : "");
			}
		}
		if (类型 == 3)
		{
			amt = transform.Find("lanmao" + (拟态 > 0 ? "_nitai" : "")).gameObject.GetComponent<Animator>();
			if (名字.Length < 10)
			{
				名字 = "lanmao" + (拟态 > 0 ? "_nitai" : "");
			}
		}
		if (类型 == 4)
		{
			amt = transform.Find("hongmao" + (拟态 > 0 ? "_nitai" : "")).gameObject.GetComponent<Animator>();
			if (名字.Length < 10)
			{
				名字 = "hongmao" + (拟态 > 0 ? "_nitai" : "");
			}
		}
		if (类型 == 5)
		{
			amt = transform.Find("huangmao" + (拟态 > 0 ? "_nitai" : "")).gameObject.GetComponent<Animator>();
			if (名字.Length < 10)
			{
				名字 = "huangmao" + (拟态 > 0 ? "_nitai" : "");
			}
		}
	}

 
	private void Update()
	{
	}




	private void FixedUpdate()
	{
		// startMove sets isRun through changeRunState before animeChange reads it, so a state
		// change shows in the same tick.
		startMove();


		animeChange();


		if (拟态 != 0)
		{
			检测拟态();

			// Blinks happen at a random interval of 2 to 6 seconds, redrawn after each blink.
			if (Time.time - 随机眨眼pre > 随机眨眼)
			{
				//设置下次眨眼的时间
				随机眨眼 = UnityEngine.Random.Range(2f, 6f);

				随机眨眼pre = Time.time;

				眨眼();
			}

		}
	}
	public float 随机眨眼;

	public float 随机眨眼pre;
	public void 眨眼()
	{
		// 700 of 1000 draws, 70%, play the first eye clip and the rest play the second.
		if (UnityEngine.Random.Range(0, 1000) < 700)
		{
			gameObject.transform.Find(名字).transform.Find("shenti").transform.Find("头").transform.Find("表情").gameObject.GetComponent<Animator>().Play("白猫眼睛", 0, 0f);
		}
		else
		{
			gameObject.transform.Find(名字).transform.Find("shenti").transform.Find("头").transform.Find("表情").gameObject.GetComponent<Animator>().Play("白猫眼睛2", 0, 0f);
		}
	}

	public GameObject 眼睛;

	/// <summary>
	/// Returns when 名字 has no crown child. Star 0 hides the crown. Otherwise it shows 皇冠[星级 - 1],
	/// so 星级 3 uses index 2.
	/// </summary>
	public void 检测皇冠()
	{
		if (gameObject.transform.Find(名字).transform.Find("皇冠") == null)
		{
			return;
		}
		if (星级 == 0)
		{
			gameObject.transform.Find(名字).transform.Find("皇冠").gameObject.SetActive(false);
		}
		else
		{

			gameObject.transform.Find(名字).transform.Find("皇冠").gameObject.GetComponent<SpriteRenderer>().sprite = 皇冠[星级 - 1];

			gameObject.transform.Find(名字).transform.Find("皇冠").gameObject.SetActive(true);

		}


	}

	// 动画模式检测切换
	private void animeChange()
	{

		// Standing branch. A pending 控制键 is turned into 最高级别控制 here. A plain cat cross-fades
		// "putong" and stops the sway. A 拟态 cat stops the sway and plays its per-type clip from
		// 移动选择2.
		if (isRun == 0 && curClipName != "putong")
		{
			if (控制键)
			{
				控制键 = false;

				最高级别控制 = true;
			}
			if (拟态 <= 0)
			{
				//安全退出isRun.
				amt.CrossFade("putong", 0.2f);
				curClipName = "putong";
				this.gameObject.GetComponent<RotationSelf>().closeRotation();
			}
			else
			{

				this.gameObject.GetComponent<RotationSelf>().closeRotation();

				移动选择2();
				curClipName = "putong";
			}
			amimeRun = 1;
		}
		else if (isRun == 1 && curClipName != "yidong")
		{
			// Moving branch. Only plain cats turn the sway on; 拟态 cats keep it off and use 移动选择1.
			if (拟态 <= 0)
			{
				amt.CrossFade("yidong", 0.2f);
				curClipName = "yidong";
				this.gameObject.GetComponent<RotationSelf>().openRotation();
			}
			else
			{
				this.gameObject.GetComponent<RotationSelf>().closeRotation();
			

				移动选择1();
				curClipName = "yidong";
			}
			amimeRun = 1;
		}

	}

	/// <summary>
	/// Type outside 1 to 5 plays nothing and leaves the current clip.
	/// </summary>
	public void 移动选择1()
	{
		if (this.gameObject.GetComponent<MaoAward>().type == 1)
		{
			amt.CrossFade("白猫animamove", 0.2f);
		}
		if (this.gameObject.GetComponent<MaoAward>().type == 2)
		{
			amt.CrossFade("黑猫animamove", 0.2f);
		}
		if (this.gameObject.GetComponent<MaoAward>().type == 3)
		{
			amt.CrossFade("蓝猫animamove", 0.2f);
		}
		if (this.gameObject.GetComponent<MaoAward>().type == 4)
		{
			amt.CrossFade("红猫animamove", 0.2f);
		}
		if (this.gameObject.GetComponent<MaoAward>().type == 5)
		{
			amt.CrossFade("黄猫animamove", 0.2f);
		}
	}

	public void 移动选择2()
	{
		if (this.gameObject.GetComponent<MaoAward>().type == 1)
		{
			amt.CrossFade("白猫anima", 0.2f);
		}
		if (this.gameObject.GetComponent<MaoAward>().type == 2)
		{
			amt.CrossFade("黑猫anima", 0.2f);
		}
		if (this.gameObject.GetComponent<MaoAward>().type == 3)
		{
			amt.CrossFade("蓝猫anima", 0.2f);
		}
		if (this.gameObject.GetComponent<MaoAward>().type == 4)
		{
			amt.CrossFade("红猫anima", 0.2f);
		}
		if (this.gameObject.GetComponent<MaoAward>().type == 5)
		{
			amt.CrossFade("黄猫anima", 0.2f);
		}
	}



	// 检测坐标改变行走图层
	public void checkPrder()
	{
		// Example: with diPoi 1.0 and y 0.7, 1.0 < 1.2, so the cat draws one order below jumao;
		// with y 0.4 it draws one above.
		if (jumao.GetComponent<Main_Jumao>().diPoi < this.gameObject.transform.position.y + 0.5f)
		{
			this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = jumao.GetComponent<SpriteRenderer>().sortingOrder - 1;
		}
		else
		{
			this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = jumao.GetComponent<SpriteRenderer>().sortingOrder + 1;
		}

	}


	public void shengjixiaoguo()
	{
		// A missing child or Animator throws and is swallowed, so a cat without the effect simply
		// skips it.
		try
		{
			gameObject.transform.Find("shengjixiaoguo").GetComponent<Animator>().enabled = true;
			gameObject.transform.Find("shengjixiaoguo").transform.Find("ui_lanshengji1").gameObject.SetActive(true);
			gameObject.transform.Find("shengjixiaoguo").GetComponent<Animator>().Play("shengjixiaoguo", -1, 0f);
		}
		catch
		{
		}

	}



	/// <summary>
	/// 重置移动方位
	/// </summary>
	public void 重置目标(bool 取消指定 = false)
	{
		// The pin is cleared first so that the early return below does not block the new target.
		if (取消指定)
		{
			指定位置暂停 = false;
			指定位置.x = -100;
			指定位置.y = -100;
		}

		//指定位置模式下不会重置目标
		if (最高级别控制||指定位置暂停) { return; }
		//设置新目标
		terget = new Vector3(UnityEngine.Random.Range(-randNum, randNum), UnityEngine.Random.Range(-randNumY, randNumY));
		polyAgent.SetDestination(terget);
		isYidong = true;
		isQiehuan = true;
		// changeRunState(1) clears amimeRun and the next line sets isRun to 0. The next startMove
		// tick sets isRun back to 1 while terget.x > -100.
		changeRunState(1);
		isRun = 0;
		style = 0;
	}

	/// <summary>
	/// 停止移动
	/// </summary>
	public void 停止移动(bool 指定位置1 = false)
	{
		// Without the flag, the target becomes the current local position. With it, the agent
		// heads to 指定位置. Both paths call animeChange at once so the standing clip starts this
		// frame.
		if (最高级别控制) { return; }

		if (指定位置1 == false)
		{
			terget = new Vector3(transform.localPosition.x, transform.localPosition.y);
		}
		else
		{
			terget = new Vector3(指定位置.x, 指定位置.y);
			polyAgent.SetDestination(指定位置);
			standKey = true;
			isQiehuan = false;
			isYidong = false;

			isRun = 0;
			changeRunState(0);
			animeChange();
			return;
		}
		polyAgent.SetDestination(terget);
		standKey = true;
		isQiehuan = false;
		isYidong = false;

		isRun = 0;
		changeRunState(0);
		animeChange();
	}


	private void startMove()
	{
		if (最高级别控制) { return; }

		if (指定位置暂停) { return; }

		// While terget.x > -100, the destination is re-sent and the run state forced to 1 on every
		// tick.
		countSize++;

		if (terget.x > -100f)
		{
			polyAgent.SetDestination(terget);
			isYidong = true;
			isQiehuan = true;
			changeRunState(1);
		}
		else
		{
			isYidong = false;
			isQiehuan = false;
			changeRunState(0);
		}


		var a = transform.position - terget;
		// Uses the sum of the x and y offsets: an offset of (0.05, 0.03) sums to 0.08 and counts
		// as arrived. standKey limits this to once per target.
		if (Mathf.Abs(a.x) + Mathf.Abs(a.y) <= 0.08 && !standKey)
		{
			standKey = true;
			changeRunState(0);
		}

		if (terget.x < -99f)
		{
			isYidong = false;
		}

		//增加移动特效控制
		if (isYidong && (Time.time - lizistart) > lizitime)
		{
			lizistart = Time.time;


			GameObject go = Instantiate(xiaoguo);
			go.transform.position = new Vector3(transform.position.x, transform.position.y);


		}

		if (style != 0 && !isQiehuan)
		{
			isQiehuan = true;
			changeRunState(1);
		}
		if (style == 0 && isExe == 0 && countSize > MaxCountSize)
		{

			terget = new Vector3(UnityEngine.Random.Range(-randNum, randNum), UnityEngine.Random.Range(-randNumY, randNumY));
			countSize = 0;
			// MaxCountSize is drawn from the old fixationSize, so a new maoSize band only takes
			// effect at the following retarget. The bounds are exclusive: a maoSize of exactly 20,
			// 30, 40 or 50, or 60 and above, leaves fixationSize unchanged.
			MaxCountSize = UnityEngine.Random.Range(fixationSize / 2, fixationSize + fixationSize / 2);
			if (jumao.GetComponent<Main_Jumao>().maoSize > 20 && jumao.GetComponent<Main_Jumao>().maoSize < 30)
			{
				fixationSize = 1000;
			}
			if (jumao.GetComponent<Main_Jumao>().maoSize > 30 && jumao.GetComponent<Main_Jumao>().maoSize < 40)
			{
				fixationSize = 2000;
			}
			if (jumao.GetComponent<Main_Jumao>().maoSize > 40 && jumao.GetComponent<Main_Jumao>().maoSize < 50)
			{
				fixationSize = 3500;
			}
			if (jumao.GetComponent<Main_Jumao>().maoSize > 50 && jumao.GetComponent<Main_Jumao>().maoSize < 60)
			{
				fixationSize = 5000;
			}
			standKey = false;

		}
	}

	public void initState()
	{
		initPoi();

		style = 0;
		isExe = 0;
	}
	public void initPoi()
	{
		terget = new Vector3(UnityEngine.Random.Range(-randNum, randNum), UnityEngine.Random.Range(-randNumY, randNumY));
	}

	public void OnDestinationReached()
	{
		// This value makes startMove stop sending destinations and treat the cat as not moving
		// until a new target is set.
		terget = new Vector3(-100f,-1f);
		standKey = true;
		changeRunState(0);

		//停止移动时候设置遮罩层级
		gameObject.GetComponent<MaoAward>().daodamudidi();
	}

	public void changeRunState(int num)
	{
		isRun = num;
		amimeRun = 0;
	}

	public int getState()
	{
		return isExe;
	}

	public void setState(int state)
	{
		isExe = state;
	}

	/// <summary>
	/// startMove sets isQiehuan back to true on its next tick while style is nonzero.
	/// </summary>
	public void setStyle(int s)
	{
		isQiehuan = false;
		style = s;
		changeRunState(1);
	}

	// 设置当前
	public void setTerget(Vector3 poi)
	{
		terget = new Vector3(poi.x, poi.y, 0f);
	}

	public void setXianzhi(float num)
	{
		xianzhiPoi = num;
	}

	public void 增加经验(int exp) //猫咪加经验值
	{

		this.经验 += exp ;

		同步身体大小();


		jumao.GetComponent<Main_Jumao>().GMmanager.saveData();



	}

	/// <summary>
	/// 同步身体大小
	/// </summary>
	public void 同步身体大小()
	{
		// Example: 最大经验 35, 星级 1, 经验 10, type 2 gives (35+10)/(35*3)*0.55 ≈ 0.236, so the scale is
		// ≈ 1.036. At full stars with 经验 0, the ratio is 1 and the scale is 1.35.
		float  经验占比 = ((float)最大经验 * (float)星级 + (float)经验)/ ((float)最大经验*((float)this.gameObject.GetComponent<MaoAward>().type + 1))*0.55f;


		gameObject.transform.localScale = new Vector3(0.8f + 经验占比, 0.8f + 经验占比);
	}


	public void addStar() //猫咪加星
	{

		// Runs before the cap check, so it is called even when the cat is already at the top star.
		jumao.GetComponent<Main_Jumao>().计算满星拟态猫();


		// The top star equals type + 1. Reaching it resets 经验 to 0 and re-syncs the size.
		if (星级 >= this.gameObject.GetComponent<MaoAward>().type + 1)
		{
			return;
		}

		星级++;

		刷新星级();

		同步身体大小();

		检测皇冠();


		if (拟态 == 0)
		{
			jumao.GetComponent<Main_Jumao>().升星几率出现黄猫(gameObject);
		}
	
		if (星级 == this.gameObject.GetComponent<MaoAward>().type + 1)
		{
			经验 = 0;
			同步身体大小();
		}

		jumao.GetComponent<Main_Jumao>().GMmanager.saveData();



	}

	public void 刷新星级()
	{
		// Recolours star images under "rotate" whose child names are "1" up to the current star
		// count.
		for (int i = 1; i <= 星级; i++)
		{
			gameObject.GetComponent<maoButton>().m经验条.transform.Find("rotate").transform.Find(i.ToString()).transform.Find("1").GetComponent<Image>().color = new Color(255, 255, 255, 255);
		}

	}


	/// <summary>
	/// Runs every FixedUpdate for 拟态 cats. When 名字 is still a plain name (under 10 characters) or
	/// its child is inactive, it hides the plain child, appends "_nitai", shows that child, then
	/// refreshes the Animator and crown.
	/// </summary>
	public void 检测拟态()
	{
		if (名字.Length == 0)
		{
			return;
		}

		if (拟态 != 0)
		{
			if (名字.Length < 10||!gameObject.transform.Find(名字).gameObject.activeInHierarchy)
			{
				//设置为拟态类型
				gameObject.transform.Find(获取普通类型名字()).gameObject.SetActive(false);
				if (名字.Length < 10)
				{
					名字 = 名字 + "_nitai";
				}

				gameObject.transform.Find(名字).gameObject.SetActive(true);
				//重新检测动作
				检测animator();



				检测皇冠();


			}








		}
	}


	/// <summary>
	/// Returns an empty string for any type outside 1 to 5.
	/// </summary>
	public string 获取普通类型名字()
	{
		if(this.gameObject.GetComponent<MaoAward>().type == 1)
		{ return "baimao"; }

		if (this.gameObject.GetComponent<MaoAward>().type == 2)
		{ return "heimao"; }

		if (this.gameObject.GetComponent<MaoAward>().type == 3)
		{ return "lanmao"; }

		if (this.gameObject.GetComponent<MaoAward>().type == 4)
		{ return "hongmao"; }

		if (this.gameObject.GetComponent<MaoAward>().type == 5)
		{ return "huangmao"; }

		return "";
	}


	//增加指定方位



	public Vector2 指定位置;


	/// <summary>
	/// While true, startMove returns early, and 重置目标 only retargets when called with 取消指定 true.
	/// </summary>
	public bool 指定位置暂停;
}
