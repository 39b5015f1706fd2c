// The host's part: builds the scene's objects and prefabs that the scripts look up by name or hold
// in their fields, as the scene file would (engine scenes are not written). Art, clips and
// materials are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;
using PolyNav;

namespace CatGame
{
    public static class Scene
    {
        /// <summary>
        /// Cat kinds in the order CatPrefab indexes them: index 0 to 4 becomes MaoAward.type 1 to
        /// 5, so index 2 builds "lanmao" with type 3.
        /// </summary>
        static readonly string[] CatNames = { "baimao", "heimao", "lanmao", "hongmao", "huangmao" };
        static readonly string[] CatBodies = { "白猫", "黑猫", "蓝猫", "红猫", "黄猫" };

        /// <summary>
        /// Plain object with a Transform. SetParent with worldPositionStays false keeps the local
        /// position at zero under the parent. The active flag is applied after parenting. An
        /// inactive object, or one under an inactive parent, is never found by GameObject.Find but
        /// is still found by Transform.Find, which is why Session.Path only needs its first name to
        /// be active.
        /// </summary>
        static GameObject Go(string name, GameObject parent, bool active = true)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.SetActive(active);
            return go;
        }
        /// <summary>
        /// Same as Go, but the object gets a RectTransform from the start. UI components need it,
        /// and BuildMainCanvas casts the canvas transform to RectTransform.
        /// </summary>
        static GameObject Ui(string name, GameObject parent, bool active = true)
        {
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.SetActive(active);
            return go;
        }
        /// <summary>
        /// A UI object carrying a Text; Session.Print shows that Text's string next to the active
        /// state.
        /// </summary>
        static GameObject Label(string name, GameObject parent, bool active = true)
        {
            GameObject go = Ui(name, parent, active);
            go.AddComponent<Text>();
            return go;
        }
        /// <summary>
        /// Adds a component and returns the same GameObject so additions chain. The new component
        /// is not returned, so any field that must be set is reached afterwards through
        /// GetComponent.
        /// </summary>
        static GameObject With<T>(this GameObject go) where T : Component { go.AddComponent<T>(); return go; }
        /// <summary>
        /// Makes count fresh objects named name plus a 1-based number; Blank&lt;Sprite&gt;("皇冠", 6)
        /// gives 皇冠1 through 皇冠6. A count of zero gives an empty array.
        /// </summary>
        static T[] Blank<T>(string name, int count) where T : UnityEngine.Object, new()
        {
            var items = new T[count];
            for (int i = 0; i < count; i++) items[i] = new T { name = name + (i + 1) };
            return items;
        }
        /// <summary>
        /// A new Material on every call, so each upstarMask gets an instance of its own instead of
        /// sharing one.
        /// </summary>
        static Material NewMaterial() { return new Material { name = "mask" }; }

        /// <summary>
        /// The order matters. The camera is built and tagged first, because Camera.main (used by
        /// Session.Hold) returns the object tagged MainCamera. BuildBgMap runs before BuildMain
        /// because BuildMainCanvas finds bg_map as a sibling of Main to hand GameMain its badges.
        /// Main_t and Tanqiu_t start inactive, so nothing under them answers GameObject.Find until
        /// a script activates them. Eleven children named 1 to 11, each with an Example, hang under
        /// 广告.
        /// </summary>
        public static void Build()
        {
            GameObject camera = Go("Main Camera", null).With<Camera>().With<ExampleScript>().With<fps>();
            camera.tag = "MainCamera";
            BuildStart(camera);
            GameObject mainT = Go("Main_t", camera, false);
            BuildBgMap(mainT);
            BuildMain(mainT);
            GameObject tanqiuT = Go("Tanqiu_t", camera, false);
            BuildTanqiu(tanqiuT);
            GameObject ads = Go("广告", camera);
            for (int i = 1; i <= 11; i++) Go(i.ToString(), ads).With<Example>();
        }

        /// <summary>
        /// Builds the start screen under the camera, then fills the startGame fields from the
        /// objects just made. Those fields can only be set once the whole canvas tree exists.
        /// </summary>
        static void BuildStart(GameObject camera)
        {
            GameObject start = Go("start", camera).With<startGame>().With<AudioSource>();
            start.GetComponent<AudioSource>().clip = new AudioClip { name = "start" };
            Go("插图", start).With<Animator>();
            Go("静态插图", start, false).With<SpriteRenderer>();
            GameObject startImage = Go("startimage", start).With<SpriteRenderer>();
            GameObject newlizi = Go("newlizi2", start).With<newLizi>();
            // The particle prefab has no parent. It carries a SpriteRenderer and downXiaoshi, and
            // newLizi keeps it in its lizi field.
            newlizi.GetComponent<newLizi>().lizi = Host.MakeAsset(Go("lizi", null).With<SpriteRenderer>().With<downXiaoshi>());
            GameObject canvass = Ui("Canvass", start).With<CanvasScaler>();
            GameObject zhuyao = Ui("zhuyao", canvass);
            GameObject beijing = Ui("beijing", zhuyao).With<Image>();
            GameObject kaishi = Ui("开始", canvass).With<Image>().With<Button>().With<AudioSource>();
            kaishi.GetComponent<AudioSource>().clip = new AudioClip { name = "click" };
            GameObject chibang1 = Ui("chibang1", kaishi).With<Image>();
            GameObject chibang2 = Ui("chibang2", kaishi).With<Image>();
            GameObject zi = Label("zi", kaishi);
            Ui("动态", canvass).With<Image>().With<Button>();
            Ui("biaoti", canvass).With<Animator>();
            Ui("其他", canvass);
            // The loading animation starts hidden. Its own inactive 其他 holds a Text, and it is a
            // different object from the 其他 directly under Canvass.
            GameObject loading = Ui("加载动画", canvass, false).With<Animator>();
            Ui("Image", loading).With<Image>();
            Label("Text", Ui("其他", loading, false));
            GameObject glow = Ui("GameObject", canvass).With<Animator>();
            Ui("Image (1)", glow).With<Image>().With<Animator>();

            startGame script = start.GetComponent<startGame>();
            script.beijing = beijing;
            script.button = kaishi;
            script.chibang1 = chibang1;
            script.chibang2 = chibang2;
            script.zi = zi;
            script.startimage = startImage.GetComponent<SpriteRenderer>();
            // Six blank sprites, 加载插图1 to 加载插图6, for startGame.
            script.加载插图 = Blank<Sprite>("加载插图", 6);
        }

        /// <summary>
        /// GameMain and JsonConfig sit on the same bg_map object. JsonConfig reaches GameMain
        /// through gameObject.GetComponent, so they must stay together. Five nests, maojiao1 to
        /// maojiao5, each get an AudioSource and five blank clips, meow1 to meow5.
        /// </summary>
        static void BuildBgMap(GameObject mainT)
        {
            // No AudioSource of its own: the music source SoundManager adds is the one shooterSystem reads the volume from.
            GameObject bgMap = Go("bg_map", mainT).With<GameMain>().With<JsonConfig>();
            for (int i = 1; i <= 5; i++)
            {
                GameObject nest = Go("maojiao" + i, bgMap).With<MaoJiao>().With<AudioSource>();
                nest.GetComponent<MaoJiao>().maojiao = Blank<AudioClip>("meow", 5);
            }
            GameMain gm = bgMap.GetComponent<GameMain>();
            gm.jiazaiObj = LoadingOverlay();
        }

        /// <summary>
        /// The loading overlay starts fully transparent: the sprite colour has alpha 0 and the
        /// CanvasGroup has alpha 0. The jiazaitiao slider under it is the progress bar. The object
        /// returned is the one made by Host.MakeAsset, and that is what GameMain.jiazaiObj holds.
        /// </summary>
        static GameObject LoadingOverlay()
        {
            GameObject overlay = Go("jiazai", null).With<jiazai>().With<SpriteRenderer>();
            overlay.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            GameObject canvas = Ui("Canvas", overlay).With<CanvasGroup>();
            canvas.GetComponent<CanvasGroup>().alpha = 0;
            Ui("jiazaitiao", canvas).With<Slider>();
            return Host.MakeAsset(overlay);
        }

        /// <summary>
        /// BuildMainCanvas runs first, because the Main_Jumao fields at the end look up
        /// tishichuangkou and tishixinxi on that canvas. The jumao object gets six named parts and
        /// three hidden forms. Twenty hidden timed rewards (1 to 20) and an ItemMove item sit under
        /// 时限奖励. Fourteen hidden overlays (1 to 14) sit under 额外功能, each with its own material;
        /// only overlays 1 and 7 get an inactive child named GameObject.
        /// </summary>
        static void BuildMain(GameObject mainT)
        {
            GameObject main = Go("Main", mainT);
            GameObject canvas = BuildMainCanvas(main);
            GameObject jumao = Go("jumao", main).With<Main_Jumao>().With<MaoMoudle>().With<Layout>().With<SpriteRenderer>();
            foreach (string part in new[] { "bone", "shenti", "biaoqing", "putongzui", "小猫", "daoju" }) Go(part, jumao);
            for (int form = 1; form <= 3; form++)
            {
                // The inner Go creates the hidden 形态1, 形态2 or 形态3 under jumao, and 图 is placed
                // inside it.
                GameObject picture = Go("图", Go("形态" + form, jumao, false));
                // Forms 1 and 2 name their head 头; form 3 names it 橘猫3头.
                Go(form == 3 ? "橘猫3头" : "头", picture).With<Animator>();
            }
            Go("maoguanli", main);
            GameObject rewards = Go("时限奖励", main);
            for (int i = 1; i <= 20; i++)
                Go(i.ToString(), rewards, false).With<timeOverAward>().With<SpriteRenderer>().With<BoxCollider2D>();
            Go("道具", rewards, false).With<ItemMove>().With<SpriteRenderer>();
            Go("item_caocong", main).With<SpriteRenderer>();
            Go("食用效果", main, false).With<shiyongxiaoguo>().With<SpriteRenderer>();
            GameObject extras = Go("额外功能", main);
            for (int i = 1; i <= 14; i++)
            {
                GameObject overlay = Ui(i.ToString(), extras, false).With<upstarMask>().With<Image>().With<Button>();
                overlay.GetComponent<upstarMask>().mat = NewMaterial();
                if (i == 1 || i == 7) Ui("GameObject", overlay, false);
            }

            Main_Jumao big = jumao.GetComponent<Main_Jumao>();
            big.maoObj = new GameObject[5];
            // Five cat prefabs, from CatPrefab(0) "baimao" to CatPrefab(4) "huangmao".
            for (int i = 0; i < 5; i++) big.maoObj[i] = CatPrefab(i);
            big.shengjilizi = new GameObject[3];
            for (int i = 0; i < 3; i++)
                big.shengjilizi[i] = Host.MakeAsset(Go("shengjilizi" + (i + 1), null).With<shengjiMove>().With<SpriteRenderer>());
            // Transform.Find searches direct children regardless of active state, so these two
            // inactive canvas objects are still found.
            big.tishichuangkou = canvas.transform.Find("tishichuangkou").gameObject;
            big.tishixinxi = canvas.transform.Find("tishixinxi").gameObject;
        }

        /// <summary>
        /// Builds the main UI canvas at a 1080×1920 size. The store, settings, send-out, hint,
        /// reward and bonus panels are all direct children, most of them starting inactive. Then
        /// mUIScript and GameMain.paizi are wired. BuildAscension must run before the 升阶/底板遮罩
        /// lookup, and bg_map must already exist under Main's parent.
        /// </summary>
        static GameObject BuildMainCanvas(GameObject main)
        {
            GameObject canvas = Ui("Canvas", main).With<CanvasScaler>();
            ((RectTransform)canvas.transform).sizeDelta = new Vector2(1080, 1920);
            GameObject notice = Ui("增加提示", canvas).With<tishishangsheng>().With<CanvasGroup>();
            notice.GetComponent<CanvasGroup>().alpha = 0;
            Label("Text", notice);
            GameObject food = Ui("ziyuanshuliang", canvas);
            Label("text", food);
            Label("增益", food).With<Button>();
            Label("text", Ui("maoshuliang", canvas));
            GameObject title = Ui("biaoti", canvas).With<Animator>();
            Label("xianshi", title);
            Label("Text", title);
            Ui("jumaoButton", canvas).With<Image>().With<Button>();

            GameObject store = Ui("store", canvas);
            foreach (string name in new[] { "baimao", "heimao", "lanmao", "hongmao", "chuzheng" })
                Label("Text", Ui(name, store).With<Image>().With<uiMove>().With<Button>());
            GameObject feed = Ui("jumaoshiyong", store, false).With<Image>().With<jumaoshiyong>();
            Label("Text", feed);
            Label("Text1", feed);

            Ui("storeBack", canvas, false).With<Image>().With<Button>();
            Ui("shezhianniu", canvas).With<Button>();
            Ui("dian2", canvas).With<Image>();
            Ui("shezhiback", canvas, false).With<Image>().With<Button>();
            GameObject settings = Ui("shezhi", canvas).With<mUIScript>();
            GameObject content = Ui("Content", settings);
            // The settings content starts shifted 525.1 up on its local y axis.
            content.transform.localPosition = new Vector3(0, 525.1f, 0);
            // Label returns the level object, so the exp slider becomes a child of level, not of
            // Content.
            Ui("exp", Label("level", content)).With<Slider>();
            Label("tizhong", content);
            GameObject otherGame = Ui("otherGame", content).With<otherGameLock>().With<Image>().With<Button>();
            // The other-game entry starts locked.
            otherGame.GetComponent<otherGameLock>().isOpen = false;
            Ui("background", otherGame).With<Image>();
            Label("size", otherGame, false);
            Ui("yinliang", content).With<Slider>();
            Ui("guanyuanniu", content).With<Button>();
            GameObject auto = Ui("zidong", content);
            GameObject[] badges = new GameObject[5];
            // zidong gets buttons 1 to 5, each holding an inactive paizi Image. Badge i lands at
            // index i-1, so button 1's badge is badges[0].
            for (int i = 1; i <= 5; i++) badges[i - 1] = Ui("paizi", Ui(i.ToString(), auto).With<Button>(), false).With<Image>();

            GameObject send = Ui("chuzhenganniu", canvas);
            // Send-out buttons 1 to 5 carry leixing equal to their number.
            for (int i = 1; i <= 5; i++) Ui(i.ToString(), send).With<Image>().With<deepButton>().GetComponent<deepButton>().leixing = i;
            Ui("lingdang", canvas).With<Button>();
            Ui("guanggao", canvas).With<Button>();
            GameObject boards = Ui("tishiban", canvas);
            for (int i = 1; i <= 5; i++) Ui(i.ToString(), boards).With<Button>();
            Ui("tishiban_back", canvas, false).With<Image>().With<Button>();
            Ui("tishiban_da", canvas, false).With<Image>().With<Animator>();
            Ui("LEVEL+1", canvas, false).With<Animator>();
            Ui("weikaifang", canvas, false).With<Animator>();
            Ui("guanyuwomen", canvas, false).With<Animator>();
            Ui("guangyuwomenguanbi", canvas, false).With<Image>().With<Button>();
            Label("Text", Ui("jiangli", canvas, false).With<Animator>());
            Ui("jangliguangbi", canvas, false).With<Image>().With<Button>();
            Label("tishixinxi", canvas, false).With<Animator>();
            GameObject prompt = Ui("tishichuangkou", canvas, false).With<Image>().With<Animator>();
            Label("Text", prompt);
            Ui("queding", prompt).With<Button>();
            Ui("tishichuangkouguanbi", canvas, false).With<Image>().With<Button>();
            GameObject reward = Ui("奖励窗口", canvas, false).With<Image>().With<Animator>();
            Label("Text", reward);
            Ui("queding", reward).With<Button>();
            Ui("奖励窗口关闭", canvas, false).With<Image>().With<Button>();
            GameObject bonus = Ui("增益窗口", canvas).With<Image>().With<Animator>();
            // The bonus window is active, but its Animator starts disabled.
            bonus.GetComponent<Animator>().enabled = false;
            foreach (string name in new[] { "满星猫咪", "娘化猫咪", "橘猫等级", "橘猫娘化", "游戏时间", "系统补偿", "总倍数" }) Label(name, bonus);
            Ui("增益窗口关闭", canvas, false).With<Image>().With<Button>();
            GameObject bar = Ui("经验条", canvas, false).With<Image>().With<CanvasGroup>();
            GameObject rotate = Ui("rotate", bar);
            // Six hidden slots under rotate, each with an Image child named 1; the third one is
            // reached as rotate/3/1.
            for (int i = 1; i <= 6; i++) Ui("1", Ui(i.ToString(), rotate, false)).With<Image>();

            GameObject mask = Ui("升阶mask", canvas).With<upstarMask>().With<Image>();
            mask.GetComponent<upstarMask>().mat = NewMaterial();
            GameObject[] people = BuildAscension(canvas);

            mUIScript ui = settings.GetComponent<mUIScript>();
            ui.升阶mask = mask;
            // Transform.Find follows a slash path down the hierarchy: first 升阶, then its child
            // 底板遮罩.
            ui.底板遮罩 = canvas.transform.Find("升阶/底板遮罩").gameObject;
            ui.人物 = people;
            ui.tishipai = Blank<Sprite>("tishipai", 5);
            ui.小猫圆形 = Blank<Sprite>("小猫圆形", 5);
            ui.大猫圆形 = Blank<Sprite>("大猫圆形", 5);
            ui.大猫卡片 = Blank<Sprite>("大猫卡片", 5);
            // Main's parent is Main_t, where BuildBgMap already put bg_map.
            GameMain gm = main.transform.parent.Find("bg_map").GetComponent<GameMain>();
            gm.paizi = badges;
            return canvas;
        }

        /// <summary>
        /// Builds the hidden 升阶 window and returns the five character buttons under 选择人物, in order
        /// 1 to 5, for mUIScript.人物. Two objects are named 前景 here: one directly under the window
        /// with an Animator and CanvasGroup, and a plain one under 按钮. A path has to name the
        /// parent to pick one.
        /// </summary>
        static GameObject[] BuildAscension(GameObject canvas)
        {
            GameObject window = Ui("升阶", canvas, false);
            GameObject anima = Ui("动画1", window).With<Animator>();
            Ui("背景", anima, false).With<Image>().With<Button>();
            Ui("底板遮罩", window, false).With<Image>();
            Ui("Particle System", Ui("粒子", window, false)).With<ParticleSystem>();
            GameObject charge = Ui("升级动画", window, false).With<Animator>();
            // Five charge images start empty, with fillAmount 0.
            for (int i = 1; i <= 5; i++) Ui(i.ToString(), charge).With<Image>().GetComponent<Image>().fillAmount = 0;
            GameObject pair = Ui("小猫与大猫", charge);
            Ui("猫", Ui("大猫", pair)).With<Image>();
            Ui("猫", Ui("小猫", pair)).With<Image>();
            GameObject front = Ui("前景", window, false).With<Animator>().With<CanvasGroup>();
            Ui("前景按钮", front, false).With<Image>().With<Button>();
            GameObject choice = Ui("选择", front);
            foreach (string name in new[] { "数量", "小猫", "大猫", "属性" }) Label(name, choice);
            GameObject card = Ui("卡片动画", window, false).With<Animator>();
            Ui("卡片", card).With<Image>();
            Ui("Button", card, false).With<Button>();
            GameObject buttons = Ui("按钮", window);
            GameObject pick = Ui("选择人物", buttons, false);
            var people = new GameObject[5];
            for (int i = 1; i <= 5; i++) people[i - 1] = Ui(i.ToString(), pick).With<Image>().With<Button>();
            Ui("queding", pick).With<Button>();
            GameObject confirm = Ui("前景", buttons, false);
            Ui("确定进化", confirm).With<Image>().With<deepButtonUpstar>();
            Ui("kanguanggao", confirm).With<Button>();
            return people;
        }

        /// <summary>
        /// Builds one cat prefab for CatNames[index] with MaoAward.type index+1. The prefab has two
        /// bodies: the plain one (active) and a _nitai one (inactive). Each body has a shenti/头/表情
        /// Animator chain and a hidden 皇冠 sprite. It also gets an upgrade effect whose Animator
        /// starts disabled, an xiaoguo effect prefab and six crown sprites. For index 1 the bodies
        /// are heimao (active) and heimao_nitai (inactive).
        /// </summary>
        static GameObject CatPrefab(int index)
        {
            GameObject cat = Go(CatNames[index], null).With<MaoAward>().With<MaoMove>().With<PolyNavAgent>()
                .With<maoButton>().With<RotationSelf>().With<SpriteRenderer>().With<BoxCollider2D>();
            cat.GetComponent<MaoAward>().type = index + 1;
            foreach (string suffix in new[] { "", "_nitai" })
            {
                GameObject body = Go(CatNames[index] + suffix, cat, suffix == "").With<Animator>();
                Go("表情", Go("头", Go("shenti", body))).With<Animator>();
                Go("皇冠", body, false).With<SpriteRenderer>();
            }
            Go("ui_lanshengji1", Go("shengjixiaoguo", cat).With<Animator>(), false);
            // The nested Go call returned the inner ui_lanshengji1, so shengjixiaoguo is found
            // again by name to disable its Animator.
            cat.transform.Find("shengjixiaoguo").GetComponent<Animator>().enabled = false;
            MaoMove move = cat.GetComponent<MaoMove>();
            move.xiaoguo = Host.MakeAsset(Go("xiaoguo", null).With<SpriteRenderer>().With<dingshiShanchu>());
            move.皇冠 = Blank<Sprite>("皇冠", 6);
            return Host.MakeAsset(cat);
        }

        /// <summary>
        /// Builds the hidden ball mini-game. One array of five ball prefabs is shared by both
        /// shooters. Each shooter has an aiming line xian with zhizhen and an aim point mubiao one
        /// unit below it. The two sliders drive the player's and the enemy's aim respectively.
        /// Settings hold seven qiuButton balls and a music slider starting at 1. The settlement
        /// panel and nineteen hidden hint buttons follow.
        /// </summary>
        static void BuildTanqiu(GameObject tanqiuT)
        {
            GameObject tanqiu = Go("Tanqiu", tanqiuT, false);
            GameObject[] balls = new GameObject[5];
            // Ball(1) to Ball(5) give qiu1 to qiu5 at indexes 0 to 4.
            for (int i = 0; i < 5; i++) balls[i] = Ball(i + 1);

            GameObject mao = Go("mao", tanqiu).With<shooterSystem>().With<SpriteRenderer>();
            GameObject maoLine = Go("xian", mao).With<zhizhen>().With<SpriteRenderer>();
            // The aim point lies ahead of the line (the cannon is turned 180°), so shots follow the aim.
            Go("mubiao", maoLine).transform.localPosition = new Vector3(0, -1f, 0);
            GameObject enemy = Go("敌人", tanqiu, false).With<shooterSystem>().With<SpriteRenderer>();
            GameObject enemyLine = Go("xian", enemy).With<zhizhen>();
            Go("mubiao", enemyLine).transform.localPosition = new Vector3(0, -1f, 0);

            GameObject canvas = Ui("Canvas", tanqiu).With<CanvasScaler>().With<Animator>();
            GameObject score = Label("fenshu", canvas);
            for (int i = 1; i <= 3; i++) Ui("paodan" + i, score).With<Image>();
            Label("time", canvas);
            Label("mubiao", canvas);
            Label("mubiao2", canvas, false);
            GameObject shoot = Ui("shoot", canvas).With<Image>().With<deepButtonshoot>();
            Ui("clock", shoot, false).With<Image>();
            GameObject slider = Ui("huadong", canvas).With<Slider>();
            // Both aim sliders start at 0.5, the value the two zhizhen scripts get as oldValue
            // below.
            slider.GetComponent<Slider>().value = 0.5f;
            GameObject slider2 = Ui("huadong2", canvas).With<Slider>();
            slider2.GetComponent<Slider>().value = 0.5f;
            Ui("shezhianniu", canvas).With<Button>();
            Ui("shezhiback", canvas, false).With<Image>().With<Button>();
            GameObject settings = Ui("shezhi", canvas).With<Animator>();
            Label("Text", Ui("效果", settings).With<Button>());
            Ui("yinyue", settings).With<Slider>().GetComponent<Slider>().value = 1f;
            Ui("hengping", settings).With<Button>();
            Ui("shuping", settings).With<Button>();
            Ui("fanhui", settings).With<Button>();
            GameObject balls7 = Ui("maoxianqiu", settings);
            for (int i = 1; i <= 7; i++) Ui(i.ToString(), balls7).With<Animator>().With<qiuButton>().With<Button>();

            GameObject settlement = Ui("jiesuan", tanqiu).With<Animator>();
            GameObject panel = Ui("mianban", settlement);
            Ui("chenggong", panel, false);
            Ui("shibai", panel, false);
            GameObject numbers = Ui("jiesuanshuliang", panel);
            foreach (string name in new[] { "zongfen", "baifenbi", "shuliang", "jiesuanfenshu" }) Label(name, numbers);
            Ui("fanhui", panel).With<Button>();
            GameObject tips = Ui("tishi", tanqiu);
            Ui("Image", tips, false).With<Image>();
            for (int i = 1; i <= 19; i++) Ui(i.ToString(), tips, false).With<Image>().With<Button>();

            shooterSystem player = mao.GetComponent<shooterSystem>();
            player.obj = balls;
            player.kuosan = Host.MakeAsset(Go("kuosan", null).With<qiuCollision>().With<SpriteRenderer>());
            shooterSystem opponent = enemy.GetComponent<shooterSystem>();
            opponent.obj = balls;
            // The second shooter is marked as the opponent, and its aim script is marked 敌人
            // further down.
            opponent.对手 = true;
            zhizhen aim = maoLine.GetComponent<zhizhen>();
            aim.slider = slider.GetComponent<Slider>();
            aim.maoObj = mao;
            aim.oldValue = 0.5f; // the line starts straight at the slider's middle
            zhizhen enemyAim = enemyLine.GetComponent<zhizhen>();
            enemyAim.slider = slider2.GetComponent<Slider>();
            enemyAim.maoObj = enemy;
            enemyAim.敌人 = true;
            enemyAim.oldValue = 0.5f;
        }

        /// <summary>
        /// Builds ball prefab qiu plus n, with physics, a disabled trail, a quan ring and two
        /// hidden children named 1 and 2. Every call makes its own set of sub-prefabs. liziObj
        /// holds kong (index 0, no sprite) then lizi (index 1). The hebing prefab holds kuai and a
        /// four-sided fengche, and baozha is the explosion. Children and fields are set before each
        /// object is passed to Host.MakeAsset.
        /// </summary>
        static GameObject Ball(int n)
        {
            GameObject ball = Go("qiu" + n, null).With<liziSystem>().With<Rigidbody2D>().With<CircleCollider2D>()
                .With<TrailRenderer>().With<SpriteRenderer>();
            ball.GetComponent<TrailRenderer>().enabled = false;
            Go("quan", ball).With<SpriteRenderer>();
            Go("1", ball, false).With<SpriteRenderer>();
            Go("2", ball, false).With<SpriteRenderer>();
            liziSystem lizi = ball.GetComponent<liziSystem>();
            lizi.liziObj = new[]
            {
                Host.MakeAsset(Go("kong", null).With<lizi>()),
                Host.MakeAsset(Go("lizi", null).With<lizi>().With<SpriteRenderer>()),
            };
            GameObject burst = Go("hebing", null).With<hebing>();
            burst.GetComponent<hebing>().kuai = Host.MakeAsset(Go("kuai", null).With<hebingMove>().With<SpriteRenderer>());
            GameObject pinwheel = Go("fengche", null).With<fengche>().With<SpriteRenderer>();
            // Four sides, bian1 to bian4, each with its own Rigidbody2D and BoxCollider2D.
            for (int i = 1; i <= 4; i++) Go("bian" + i, pinwheel).With<Rigidbody2D>().With<BoxCollider2D>();
            burst.GetComponent<hebing>().fengche = Host.MakeAsset(pinwheel);
            lizi.hebing = Host.MakeAsset(burst);
            lizi.baozha = Host.MakeAsset(Go("baozha", null).With<zidongxiaoshi>().With<Animator>().With<SpriteRenderer>());
            return Host.MakeAsset(ball);
        }
    }
}
