using System.Collections;
using UnityEngine;

public partial class Main_Jumao
{
	/// <summary>
	/// Rebuilds one saved cat while loading: mao is the prefab index 0 to 4, style the record's
	/// dian (0 for a cat at home, else its expedition type). It is created as newMao creates a
	/// cat, but the kind counters stay as loaded, nothing is saved and no meow nest opens. Its
	/// 星级 and 经验 are the saved entry at its place in its kind's list. A cat away walks to its
	/// expedition point and becomes the cat of the first record of its kind without one, so
	/// JianceTimeOver brings it home.
	/// </summary>
	public void initNewMao(int mao, int style, bool 拟态)
	{
		Vector3 target = new Vector3(UnityEngine.Random.Range(-1.5f, 1.5f), UnityEngine.Random.Range(-1.5f, 1.5f));
		GameObject cat = UnityEngine.Object.Instantiate(maoObj[mao]);
		cat.name = "mao" + maoSize;
		cat.transform.SetParent(GameObject.Find("maoguanli").transform);
		cat.transform.position = new Vector3(base.gameObject.transform.position.x, base.gameObject.transform.position.y, 10f);
		cat.GetComponent<MaoMove>().setTerget(target);
		cat.GetComponent<MaoMove>().setXianzhi(1.5f);
		base.gameObject.GetComponent<MaoMoudle>().addMaoSize(1);
		mZhi.mao += 1;
		layerAdd -= 0.1f;
		Main_Jumao.MaoXinXi value = default(Main_Jumao.MaoXinXi);
		value.style = 0;
		value.obj = cat;
		value.isExe = style != 0;
		value.type = mao + 1;
		base.gameObject.GetComponent<Layout>().maoObj[maoSize] = cat;
		maoSize++;
		cat.GetComponent<MaoMove>().index = maoAll;
		cat.GetComponent<MaoMove>().重置目标(false);
		maoAll++;
		ArrayList list = 获取猫类型list(cat);
		ArrayList exp = baimaoexp;
		if (mao == 1)
		{
			exp = heimaoexp;
		}
		if (mao == 2)
		{
			exp = lanmaoexp;
		}
		if (mao == 3)
		{
			exp = hongmaoexp;
		}
		if (mao == 4)
		{
			exp = huangmaoexp;
		}
		Vector2 saved = (Vector2)exp[list.Count];
		cat.GetComponent<MaoMove>().星级 = (int)saved.x;
		cat.GetComponent<MaoMove>().经验 = (int)saved.y;
		if (拟态)
		{
			cat.GetComponent<MaoMove>().拟态 = 1;
		}
		list.Add(value);
		if (style != 0)
		{
			// After 重置目标, which clears style.
			cat.GetComponent<MaoMove>().style = style;
			cat.GetComponent<MaoMove>().isExe = 1;
			cat.GetComponent<MaoMove>().setTerget(GMmanager.zhipaiPoi[style - 1]);
			for (int i = 0; i < GMmanager.chuzhengdemao.Count; i++)
			{
				GameMain.CZMaoXinXi cZMaoXinXi = (GameMain.CZMaoXinXi)GMmanager.chuzhengdemao[i];
				if (cZMaoXinXi.type == mao + 1 && cZMaoXinXi.mao.obj == null)
				{
					cZMaoXinXi.mao = value;
					GMmanager.chuzhengdemao[i] = cZMaoXinXi;
					break;
				}
			}
		}
	}
}
