/*
 * Loads five JSON tables from Resources and reads and writes two save files under
 * Application.persistentDataPath. loadMaoXinxi fills the Main_Jumao reached through
 * GameMain.JumaoScript and the GameMain on the same object, then adds one record per cat sent out.
 * writeMaoXinxi and writeCZMaoXinxi write the same values back under the same keys. Per-cat
 * progress is stored as [星级, 经验] pairs in a fixed order and read back as Vector2 lists. Sent-out
 * cats store the seconds they have left, which are turned back into Time.time deadlines on load.
 */
using System;
using System.Collections;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The game's tables (from Resources) and its save: the state in AppConst.GameGlobalFile and the
/// cats sent out in CZFile, both JSON files in Application.persistentDataPath.
/// </summary>
public class JsonConfig : MonoBehaviour
{
    /// <summary>
    /// Parsed tables; each stays null until initJson has run.
    /// </summary>
    public JsonData consume, jumao, level, experience, boll_award;

    /// <summary>
    /// The second save file: one record a cat sent out (type, dian and the seconds it has left).
    /// </summary>
    public static readonly string CZFile = "ChuzhengMao";

    /// <summary>
    /// Resources.Load returns null for a missing asset, so each table must exist as a TextAsset in
    /// Resources or reading .text throws.
    /// </summary>
    public void initJson()
    {
        consume = JsonMapper.ToObject(Resources.Load<TextAsset>("consume").text);
        jumao = JsonMapper.ToObject(Resources.Load<TextAsset>("jumao").text);
        level = JsonMapper.ToObject(Resources.Load<TextAsset>("level").text);
        experience = JsonMapper.ToObject(Resources.Load<TextAsset>("experience").text);
        boll_award = JsonMapper.ToObject(Resources.Load<TextAsset>("boll_award").text);
    }

    /// <summary>
    /// Reads both save files where they exist; without them everything keeps its defaults. The
    /// cats themselves are rebuilt afterwards by initNewBaimao from the counters, the 星级/经验
    /// lists and the records read here.
    /// </summary>
    public void loadMaoXinxi()
    {
        // GameMain must sit on the same GameObject; the scene puts both on bg_map.
        GameMain gm = gameObject.GetComponent<GameMain>();
        Main_Jumao jm = gm.JumaoScript;
        string file = Path.Combine(Application.persistentDataPath, AppConst.GameGlobalFile);
        if (File.Exists(file))
        {
            JsonData data = JsonMapper.ToObject(File.ReadAllText(file));
            // Every key written by writeMaoXinxi is read back here with a cast to the type it was
            // written from, so ziyuan comes back as a long.
            jm.mZhi.ziyuan = (long)data["ziyuan"];
            jm.growUp = (int)data["growUp"];
            jm.拟态 = (int)data["拟态"];
            jm.停止移动 = (int)data["停止移动"];
            // A saved pair [x, y] from 写数量 becomes the Vector3 (x, y, 0).
            jm.baimao = new Vector3((int)data["baimao"][0], (int)data["baimao"][1], 0f);
            jm.heimao = new Vector3((int)data["heimao"][0], (int)data["heimao"][1], 0f);
            jm.lanmao = new Vector3((int)data["lanmao"][0], (int)data["lanmao"][1], 0f);
            jm.hongmao = new Vector3((int)data["hongmao"][0], (int)data["hongmao"][1], 0f);
            jm.huangmao = new Vector3((int)data["huangmao"][0], (int)data["huangmao"][1], 0f);
            // Minutes since default(DateTime), as written by writeMaoXinxi.
            jm.上次下线时间 = (int)data["上次下线时间"];
            读猫(data["baimaoexp"], jm.baimaoexp);
            读猫(data["heimaoexp"], jm.heimaoexp);
            读猫(data["lanmaoexp"], jm.lanmaoexp);
            读猫(data["hongmaoexp"], jm.hongmaoexp);
            读猫(data["huangmaoexp"], jm.huangmaoexp);

            gm.gameSize = (int)data["gameSize"];
            gm.curCZsize = (int)data["curCZsize"];
            gm.chaoCZsize = (int)data["chaoCZsize"];
            gm.gameTime = (int)data["gameTime"];
            gm.总游戏时间 = (int)data["总游戏时间"];
            gm.分数时间 = (int)data["分数时间"];
            gm.自动 = (int)data["自动"];
            gm.isOnePlay = (int)data["isOnePlay"];
            gm.主界面指引 = (int)data["主界面指引"];
            gm.弹球指引 = (int)data["弹球指引"];
            gm.tishi[0] = (int)data["tishi"][0];
            gm.tishi[1] = (int)data["tishi"][1];
            gm.pkSize = (int)data["pkSize"];
            gm.maojiao = (int)data["maojiao"];
            // The nests opened before stay open.
            gm.openMaojiao();
            gm.限制广告 = (int)data["限制广告"];
            gm.广告次数 = (int)data["广告次数"];
            gm.总游戏时间判断 = (int)data["总游戏时间判断"];
            gm.等级判断 = (int)data["等级判断"];
            gm.拟态判断 = (int)data["拟态判断"];
            gm.猫数量 = (int)data["猫数量"];
            gm.拟态猫判断 = (int)data["拟态猫判断"];
            gm.资源数量 = (int)data["资源数量"];
            gm.广告数量 = (int)data["广告数量"];
            gm.getAward = (int)data["getAward"];
            gm.白猫自动 = (bool)data["白猫自动"];
            gm.灰猫自动 = (bool)data["灰猫自动"];
            gm.蓝猫自动 = (bool)data["蓝猫自动"];
            gm.红猫自动 = (bool)data["红猫自动"];
            gm.黄猫自动 = (bool)data["黄猫自动"];

            // The volume is stored as a JSON double. Both audio sources and GameMain's music
            // setting get the same value, and SoundManager.Instance must exist by this point.
            float music = (float)(double)data["musicValue"];
            SoundManager.Instance.m_ASBGM.volume = music;
            SoundManager.Instance.m_ASEffect.volume = music;
            gm.setMusicValue(music);
        }
        file = Path.Combine(Application.persistentDataPath, CZFile);
        if (File.Exists(file))
        {
            JsonData data = JsonMapper.ToObject(File.ReadAllText(file));
            for (int i = 0; i < data.Count; i++)
            {
                GameMain.CZMaoXinXi czMao = default(GameMain.CZMaoXinXi);
                czMao.type = (int)data[i]["type"];
                czMao.dian = (int)data[i]["dian"];
                // Turns the saved seconds left into an absolute deadline: 30 left at Time.time 5
                // gives overTime 35.
                czMao.overTime = Time.time + (double)data[i]["left"];
                gm.chuzhengdemao.Add(czMao);
            }
        }
    }

    /// <summary>
    /// Rebuilds the whole state object and overwrites the save file with it, replacing whatever was
    /// there.
    /// </summary>
    public void writeMaoXinxi()
    {
        GameMain gm = gameObject.GetComponent<GameMain>();
        Main_Jumao jm = gm.JumaoScript;
        JsonData data = new JsonData();
        data["ziyuan"] = jm.mZhi.ziyuan;
        data["growUp"] = jm.growUp;
        data["拟态"] = jm.拟态;
        data["停止移动"] = jm.停止移动;
        data["baimao"] = 写数量(jm.baimao);
        data["heimao"] = 写数量(jm.heimao);
        data["lanmao"] = 写数量(jm.lanmao);
        data["hongmao"] = 写数量(jm.hongmao);
        data["huangmao"] = 写数量(jm.huangmao);
        // Minutes since default(DateTime), as initAndCreateAllMao counts the time offline.
        data["上次下线时间"] = (int)(DateTime.Now - default(DateTime)).TotalMinutes;
        // Kinds 1 to 5 match MaoAward.type, so each list is paired with the sent-out records of
        // the same kind.
        data["baimaoexp"] = 写猫(gm, jm.baimaoList, 1);
        data["heimaoexp"] = 写猫(gm, jm.heimaoList, 2);
        data["lanmaoexp"] = 写猫(gm, jm.lanmaoList, 3);
        data["hongmaoexp"] = 写猫(gm, jm.hongmaoList, 4);
        data["huangmaoexp"] = 写猫(gm, jm.huangmaoList, 5);

        data["gameSize"] = gm.gameSize;
        data["curCZsize"] = gm.curCZsize;
        data["chaoCZsize"] = gm.chaoCZsize;
        data["gameTime"] = gm.gameTime;
        data["总游戏时间"] = gm.总游戏时间;
        data["分数时间"] = gm.分数时间;
        data["自动"] = gm.自动;
        data["isOnePlay"] = gm.isOnePlay;
        data["主界面指引"] = gm.主界面指引;
        data["弹球指引"] = gm.弹球指引;
        data["tishi"] = new JsonData();
        data["tishi"].Add(gm.tishi[0]);
        data["tishi"].Add(gm.tishi[1]);
        data["pkSize"] = gm.pkSize;
        data["maojiao"] = gm.maojiao;
        data["限制广告"] = gm.限制广告;
        data["广告次数"] = gm.广告次数;
        data["总游戏时间判断"] = gm.总游戏时间判断;
        data["等级判断"] = gm.等级判断;
        data["拟态判断"] = gm.拟态判断;
        data["猫数量"] = gm.猫数量;
        data["拟态猫判断"] = gm.拟态猫判断;
        data["资源数量"] = gm.资源数量;
        data["广告数量"] = gm.广告数量;
        data["getAward"] = gm.getAward;
        data["白猫自动"] = gm.白猫自动;
        data["灰猫自动"] = gm.灰猫自动;
        data["蓝猫自动"] = gm.蓝猫自动;
        data["红猫自动"] = gm.红猫自动;
        data["黄猫自动"] = gm.黄猫自动;

        // mUIScript.musicValue sets both sources to the slider's value before saving.
        data["musicValue"] = (double)SoundManager.Instance.m_ASBGM.volume;
        File.WriteAllText(Path.Combine(Application.persistentDataPath, AppConst.GameGlobalFile), JsonMapper.ToJson(data));
    }

    /// <summary>
    /// Stores each sent-out cat as type, dian and seconds left (overTime − Time.time): overTime 35
    /// at Time.time 20 saves 15. A deadline already past saves a negative number. SetJsonType makes
    /// an empty list write as an empty array, which loadMaoXinxi reads as zero records.
    /// </summary>
    public void writeCZMaoXinxi()
    {
        GameMain gm = gameObject.GetComponent<GameMain>();
        JsonData data = new JsonData();
        data.SetJsonType(JsonType.Array);
        foreach (GameMain.CZMaoXinXi czMao in gm.chuzhengdemao)
        {
            JsonData item = new JsonData();
            item["type"] = czMao.type;
            item["dian"] = czMao.dian;
            item["left"] = czMao.overTime - Time.time;
            data.Add(item);
        }
        File.WriteAllText(Path.Combine(Application.persistentDataPath, CZFile), JsonMapper.ToJson(data));
    }

    /// <summary>
    /// The mimic count (x) and cat count (y) of one kind.
    /// </summary>
    private JsonData 写数量(Vector3 mao)
    {
        // The casts truncate toward zero, so a count of 3.0 is written as 3.
        JsonData data = new JsonData();
        data.Add((int)mao.x);
        data.Add((int)mao.y);
        return data;
    }

    /// <summary>
    /// [星级, 经验] of each cat of kind type, in the order initNewBaimao rebuilds them: the cats
    /// away in the order of their records, then the mimic cats at home, then the others.
    /// </summary>
    private JsonData 写猫(GameMain gm, ArrayList list, int type)
    {
        // Three passes give the save order. First come the sent-out records of this type, using
        // each record's cat object. Then come the list entries not marked isExe whose 拟态 is
        // nonzero, and then those whose 拟态 is zero. A cat with 拟态 2 at home is therefore written
        // after every sent-out cat of its kind.
        JsonData data = new JsonData();
        data.SetJsonType(JsonType.Array);
        foreach (GameMain.CZMaoXinXi czMao in gm.chuzhengdemao)
        {
            if (czMao.type == type)
            {
                写一只猫(data, czMao.mao.obj);
            }
        }
        foreach (Main_Jumao.MaoXinXi info in list)
        {
            if (!info.isExe && info.obj.GetComponent<MaoMove>().拟态 != 0)
            {
                写一只猫(data, info.obj);
            }
        }
        foreach (Main_Jumao.MaoXinXi info in list)
        {
            if (!info.isExe && info.obj.GetComponent<MaoMove>().拟态 == 0)
            {
                写一只猫(data, info.obj);
            }
        }
        return data;
    }

    /// <summary>
    /// Appends one [星级, 经验] pair taken from the cat's MaoMove.
    /// </summary>
    private void 写一只猫(JsonData data, GameObject mao)
    {
        JsonData item = new JsonData();
        item.Add(mao.GetComponent<MaoMove>().星级);
        item.Add(mao.GetComponent<MaoMove>().经验);
        data.Add(item);
    }

    /// <summary>
    /// Fills a kind's list with (星级, 经验) as Vector2, read by initNewMao.
    /// </summary>
    private void 读猫(JsonData data, ArrayList list)
    {
        // Appends without clearing, so entries already in the list stay ahead of the loaded ones.
        // A saved [3, 120] becomes the Vector2 (3, 120).
        for (int i = 0; i < data.Count; i++)
        {
            list.Add(new Vector2((int)data[i][0], (int)data[i][1]));
        }
    }
}
