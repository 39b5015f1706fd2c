// The cats' life, meows, the multiplier and days, effect components, sound, helpers.
using System;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace CatGame.Tests
{
    public class LifeTests
    {
        /// <summary>
        /// Looks up a direct child of the "maoguanli" object by name; a missing child makes the
        /// chained gameObject access throw rather than return null.
        /// </summary>
        static GameObject Cat(string name) { return GameObject.Find("maoguanli").transform.Find(name).gameObject; }
        /// <summary>
        /// Casting the Transform to Transform enumerates only its direct children, so every cat
        /// counted here must sit directly under "maoguanli".
        /// </summary>
        static GameObject[] Cats() { return GameObject.Find("maoguanli").transform.Cast<Transform>().Select(t => t.gameObject).ToArray(); }
        static MaoJiao Nest(Game game, int n) { return game.Get<MaoJiao>("bg_map/maojiao" + n); }
        /// <summary>
        /// Maps a null clip to the string "null" instead of skipping it, so a one-shot played
        /// without a clip still shows up in the list and can be asserted against.
        /// </summary>
        static string[] Shots() { return SoundManager.Instance.m_ASEffect.OneShots.Select(c => c == null ? "null" : c.name).ToArray(); }

        /// <summary>Runs frames until the condition holds; fails after the given game seconds.</summary>
        static void Until(Game game, Func<bool> done, float seconds)
        {
            // Gives at most seconds / Host.FixedStep frames and checks the condition before each
            // one, so a condition that already holds costs no frame. At 50 frames per second, 5
            // seconds allows 250 frames.
            for (int i = 0; i < seconds / Host.FixedStep && !done(); i++) game.Run("frames 1");
            Assert.True(done(), "not reached within " + seconds + " s");
        }

        /// <summary>Buys white cats (a free yellow one may come instead) until there are n.</summary>
        static void Buy(Game game, int n)
        {
            // Allows three purchase calls per wanted cat because a call can add nothing. For n = 5
            // that is up to 15 calls, each followed by one frame. The loop stops as soon as the
            // count reaches n, so an existing count is topped up, not added to.
            for (int i = 0; i < 3 * n && game.Jumao.mZhi.mao < n; i++) game.Run("call shezhi mUIScript getBaimao", "frames 1");
            Assert.Equal(n, game.Jumao.mZhi.mao);
        }

        /// <summary>Edits the saved game, then restarts it and enters the main game.</summary>
        static void Resave(Game game, Action<JsonData> edit)
        {
            string file = Path.Combine(game.DataDir, AppConst.GameGlobalFile);
            // The whole save is parsed into a mutable JsonData tree, which the edit callback
            // changes in place before it is written back.
            JsonData data = JsonMapper.ToObject(File.ReadAllText(file));
            edit(data);
            // The file must be written before the restart so that the restarted game loads the
            // edited values.
            File.WriteAllText(file, JsonMapper.ToJson(data));
            game.Run("restart");
            game.Start();
        }

        // A cat waits, walks to a random spot with its walking clip, sway and footprints,
        // stops upright with its idle clip; every cat draws behind the big cat above its ground line.
        [Fact]
        public void CatsWanderWithWalkClipSwayAndFootprintsAndDrawAroundTheBigCat()
        {
            var game = new Game(1).Start();
            Buy(game, 5);
            GameObject cat = Cat("mao0");
            var move = cat.GetComponent<MaoMove>();
            var sway = cat.GetComponent<RotationSelf>();
            Animator body = cat.transform.Find("baimao").GetComponent<Animator>();
            // Waiting for "putong" first makes sure the position recorded next is taken while the
            // cat stands still, not part-way through a walk.
            Until(game, () => move.curClipName == "putong", 5);
            Vector3 rest = cat.transform.position;
            Until(game, () => move.curClipName == "yidong", 20);
            // The extra five frames let the animator and the sway component catch up with the clip
            // change before their state is read.
            game.Run("frames 5");
            Assert.Equal("yidong", body.CurrentState);
            Assert.True(sway.isRun);
            // The z component of the rotation quaternion is non-zero only while the cat is tilted
            // about the z axis, which is how the sway shows.
            Assert.NotEqual(0f, cat.transform.rotation.z);
            GameObject step = GameObject.Find("xiaoguo(Clone)");
            Assert.NotNull(step);
            Until(game, () => move.curClipName == "putong", 10);
            Assert.Equal("putong", body.CurrentState);
            Assert.False(sway.isRun);
            Assert.Equal(0f, cat.transform.rotation.z);
            Assert.NotEqual(rest, cat.transform.position);
            game.Run("seconds 1.6");
            // Unity's overloaded == reports a destroyed object as null, so this passes once the
            // footprint clone has been destroyed.
            Assert.True(step == null);

            Transform big = GameObject.Find("jumao").transform;
            float ground = game.Get<Layout>("jumao").diPoi;
            // The ground line is derived from the big cat's width. A localScale.x of 3 gives -(1.5
            // - 0.25) = -1.25.
            Assert.Equal(-(big.localScale.x / 2f - 0.25f), ground, 5);
            int[] orders = Cats().Select(c => c.GetComponent<SpriteRenderer>().sortingOrder).ToArray();
            // A cat gets order -1 when the ground line is below its y + 0.5, and 1 otherwise. With
            // ground -1.25, a cat at y = -0.5 gives -1.25 < 0, so -1; a cat at y = -2 gives -1.25
            // < -1.5 false, so 1.
            Assert.Equal(Cats().Select(c => ground < c.transform.position.y + 0.5f ? -1 : 1), orders);
            // Both orders must occur among the five cats, so both branches of the rule above are
            // exercised.
            Assert.Contains(-1, orders);
            Assert.Contains(1, orders);
            Assert.Empty(game.Exceptions);
        }

        // The bell (unlocked by the first-run gift) freezes every cat, also one bought
        // while it rings; a second press lets them wander again.
        [Fact]
        public void TheBellFreezesEveryCatUntilPressedAgain()
        {
            var game = new Game(1).Start();
            // The flag is read before any purchase or press to show that the starting game already
            // has it set.
            Assert.Equal(1, game.Jumao.停止移动);
            Buy(game, 2);
            game.Run("call jumao Main_Jumao 停止猫移动功能", "frames 1");
            Assert.True(game.Jumao.movekey);
            Assert.Equal("lingdang", Shots().Last());
            // Buy tops up to a total, so this adds a single cat while the flag is on, checking
            // that a newly spawned cat also obeys it.
            Buy(game, 3);
            game.Run("seconds 5");
            Assert.All(Cats(), c => Assert.True(c.GetComponent<MaoMove>().最高级别控制));
            Vector3[] still = Cats().Select(c => c.transform.position).ToArray();
            // Forty seconds is twice the longest wait the wandering test allows for a cat to start
            // walking, so frozen cats would otherwise have moved.
            game.Run("seconds 40");
            Assert.Equal(still, Cats().Select(c => c.transform.position));

            // Calling the same handler a second time toggles movekey back off; each call plays the
            // "lingdang" effect, which gives the count of two checked next.
            game.Run("call jumao Main_Jumao 停止猫移动功能", "frames 1");
            Assert.False(game.Jumao.movekey);
            Assert.Equal(2, Shots().Count(s => s == "lingdang"));
            Assert.All(Cats(), c => Assert.False(c.GetComponent<MaoMove>().最高级别控制));
            // Any single cat leaving its frozen position is enough to pass, because SequenceEqual
            // compares the whole array of positions.
            Until(game, () => !Cats().Select(c => c.transform.position).SequenceEqual(still), 20);
            Assert.Empty(game.Exceptions);
        }

        // An ascension through the ad turns a white cat into a
        // black mimic cat: mimic body and clips, no sway, blinking every 2-6 s; the spent cat's
        // particle is gone after a second.
        [Fact]
        public void AMimicCatShowsItsMimicBodyAndBlinks()
        {
            var game = new Game(1).Start();
            Buy(game, 1);
            // The handler a quick second release of a full-star cat calls.
            game.Get<mUIScript>("shezhi").打开升阶(Cat("mao0"));
            // The order matters: the cat selection and the foreground window each follow a wait of
            // 1.2 seconds, so the screen the next call expects is already showing.
            game.Run("seconds 1.2", "call shezhi mUIScript 选择猫 2", "call shezhi mUIScript 打开升阶前景", "seconds 1.2");
            // The reward click has to follow the ad call, and the two frames let the spark
            // particle be spawned before it is looked up.
            game.Run("call shezhi mUIScript 看广告升阶", "call jumao Main_Jumao 奖励窗口点击", "frames 2");
            GameObject spark = GameObject.Find("shengjilizi3(Clone)");
            Assert.NotNull(spark);
            game.Run("call shezhi mUIScript 进化退出", "seconds 1.1");
            // The particle found earlier must be destroyed within 1.1 seconds of the exit call.
            Assert.True(spark == null);

            // Single shows the ascension changed the one bought cat in place instead of adding a
            // second one.
            GameObject cat = Cats().Single();
            var move = cat.GetComponent<MaoMove>();
            Assert.Equal(2, cat.GetComponent<MaoAward>().type);
            Assert.Equal(1, move.拟态);
            // Only the mimic body is active, so the plain body's animator cannot be the one that
            // is playing.
            Assert.False(cat.transform.Find("heimao").gameObject.activeSelf);
            Assert.True(cat.transform.Find("heimao_nitai").gameObject.activeSelf);
            Animator body = cat.transform.Find("heimao_nitai").GetComponent<Animator>();
            Until(game, () => body.CurrentState == "黑猫animamove", 20);
            // Sway is checked while the mimic walk state is playing, so a mimic cat walks without
            // tilting.
            Assert.False(cat.GetComponent<RotationSelf>().isRun);
            Until(game, () => body.CurrentState == "黑猫anima", 10);
            Animator eyes = cat.transform.Find("heimao_nitai/shenti/头/表情").GetComponent<Animator>();
            Assert.Contains(eyes.CurrentState, new[] { "白猫眼睛", "白猫眼睛2" });
            // The time of the last blink and the drawn interval are captured together so the next
            // blink can be measured against that interval.
            float blinked = move.随机眨眼pre, wait = move.随机眨眼;
            Assert.InRange(wait, 2f, 6f);
            // The wait of 6.1 seconds covers the largest allowed interval of 6 seconds plus a
            // little slack.
            Until(game, () => move.随机眨眼pre != blinked, 6.1f);
            // The next blink must land no earlier than the drawn interval and at most 0.03 seconds
            // after it.
            Assert.InRange(move.随机眨眼pre - blinked, wait, wait + 0.03f);
            Assert.Equal(0.1f, game.Jumao.拟态猫增益);
            Assert.Empty(game.Exceptions);
        }

        // The first cat opens nest 1, the fifth nest 2; an open nest meows every 2.5-8 s.
        [Fact]
        public void NestsOpenWithTheCatCountAndMeowAtRandomIntervals()
        {
            var game = new Game(1).Start();
            // All five nests are closed before any cat is bought.
            Assert.All(Enumerable.Range(1, 5), n => Assert.False(Nest(game, n).isOpen));
            Buy(game, 1);
            MaoJiao nest = Nest(game, 1);
            Assert.True(nest.isOpen);
            Assert.True(nest.mySource.isPlaying);
            // This value follows the number of open nests here: 1 now and 2 once the fifth cat
            // opens nest 2.
            Assert.Equal(1, game.GM.maojiao);
            Assert.False(Nest(game, 2).isOpen);
            int meows = 0;
            // A change in preTime marks a new meow, so the loop counts meows by watching that
            // value change frame by frame.
            float last = nest.preTime;
            for (int i = 0; i < 1500; i++)
            {
                game.Run("frames 1");
                if (nest.preTime == last) continue;
                // Each gap between meows must lie between 2.5 and 8.05 seconds; the 0.05 covers
                // the frame on which the change is seen.
                Assert.InRange(nest.preTime - last, 2.5f, 8.05f);
                // Every meow must play a clip taken from the nest's own maojiao list.
                Assert.Contains(nest.mySource.clip, nest.maojiao);
                last = nest.preTime;
                meows++;
            }
            // Over 1500 frames the count must fall in a band that matches the allowed interval
            // range, neither too quiet nor too frequent.
            Assert.InRange(meows, 4, 12);
            // Buying up to four cats must not open nest 2; buying up to five must.
            Buy(game, 4);
            Assert.False(Nest(game, 2).isOpen);
            Buy(game, 5);
            Assert.True(Nest(game, 2).isOpen);
            Assert.False(Nest(game, 3).isOpen);
            Assert.Equal(2, game.GM.maojiao);
            Assert.Empty(game.Exceptions);
        }

        // Entering the pinball closes the nests; they meow again back home and after a restart.
        [Fact]
        public void NestsAreSilentDuringPinballAndOpenAgainAfterItAndAfterARestart()
        {
            var game = new Game(1).Start();
            Buy(game, 5);
            game.Run("call bg_map GameMain qingzishangchang", "seconds 6");
            Assert.True(game.Active("Tanqiu"));
            Assert.False(Nest(game, 1).isOpen);
            Assert.False(Nest(game, 2).isOpen);
            float last = Nest(game, 1).preTime;
            game.Run("seconds 20");
            // Twenty seconds is longer than the largest meow interval of 8 seconds, so an
            // unchanged preTime means the nest stayed silent.
            Assert.Equal(last, Nest(game, 1).preTime);
            game.Run("call Tanqiu/mao shooterSystem backMain", "seconds 6");
            Assert.True(game.Active("Main"));
            Assert.True(Nest(game, 1).isOpen && Nest(game, 2).isOpen);
            Assert.False(Nest(game, 3).isOpen);

            // After the restart, the open state of the nests must come from the saved cat count of
            // five alone.
            game.Run("restart");
            game.Start();
            Assert.Equal(5, game.Jumao.mZhi.mao);
            Assert.True(Nest(game, 1).isOpen && Nest(game, 2).isOpen);
            Assert.False(Nest(game, 3).isOpen);
            float before = Nest(game, 1).preTime;
            // Nine seconds is longer than the largest meow interval, so a working nest must have
            // meowed by then.
            game.Run("seconds 9");
            Assert.NotEqual(before, Nest(game, 1).preTime);
            Assert.Empty(game.Exceptions);
        }

        // The multiplier's parts from a saved game (level 30 -> 3, form 2 -> 4, two
        // full-star cats -> 0.2, one mimic cat -> 0.1, 59 days -> 5) and the hourly day counter.
        [Fact]
        public void TheMultiplierAddsItsPartsAndTheDayCounterTicksEveryHour()
        {
            var game = new Game(1).Start();
            Resave(game, d =>
            {
                d["growUp"] = 610;
                d["拟态"] = 2;
                d["baimao"] = JsonMapper.ToObject("[1, 2]");
                d["baimaoexp"] = JsonMapper.ToObject("[[2, 0], [2, 0]]");
                d["总游戏时间"] = 59;
                d["分数时间"] = 59;
            });
            Main_Jumao big = game.Jumao;
            // The six parts are compared in a fixed order, and the last one, 系统增益, is zero for a
            // normal save.
            Assert.Equal(new[] { 3f, 4f, 0.2f, 0.1f, 5f, 0f }, new[] { big.等级增益, big.拟态收益, big.满星猫增益, big.拟态猫增益, big.时间增益, big.系统增益 });
            // The total is the sum of the parts: 3 + 4 + 0.2 + 0.1 + 5 + 0 = 12.3, compared to
            // four decimal places.
            Assert.Equal(12.3f, big.总收益, 4);
            Assert.Equal("*" + big.总收益, game.Text("ziyuanshuliang/增益"));
            Assert.Equal("第59天", game.Text("biaoti/xianshi"));

            // One counter tick takes 60 game seconds here. 总游戏时间 goes from 59 to 60, while 分数时间
            // wraps from 59 to 0.
            game.Run("seconds 60");
            Assert.Equal(60, game.GM.总游戏时间);
            Assert.Equal(0, game.GM.分数时间);
            Assert.Equal("0", game.Text("biaoti/Text"));
            Assert.Equal(6f, big.时间增益);
            // Only the time part changed, from 5 to 6, so the total rises by 1: 12.3 - 5 + 6 =
            // 13.3.
            Assert.Equal(13.3f, big.总收益, 4);
            game.Run("call jumao Main_Jumao 增益窗口打开");
            // The window's labels, matched pair by pair in this order, must show each part and the
            // total as formatted by ToString.
            Assert.Equal(new[] { "0.2", "0.1", "3", "4", "6", "0", big.总收益.ToString() },
                new[] { "满星猫咪", "娘化猫咪", "橘猫等级", "橘猫娘化", "游戏时间", "系统补偿", "总倍数" }.Select(n => game.Text("增益窗口/" + n)));
            // Another 60 seconds moves the wrapped counter from 0 to 1, and its label follows.
            game.Run("seconds 60");
            Assert.Equal(1, game.GM.分数时间);
            Assert.Equal("1", game.Text("biaoti/Text"));
            Assert.Empty(game.Exceptions);
        }

        // Days past 60 still give 6.
        [Fact]
        public void TheTimePartIsCappedAtSix()
        {
            var game = new Game(1).Start();
            // Ninety-five days gives the same 6 as sixty days, while fifty-nine days gives 5, so
            // the time part stops growing at 6.
            Resave(game, d => d["总游戏时间"] = 95);
            Assert.Equal(6f, game.Jumao.时间增益);
            Assert.Equal("*6", game.Text("ziyuanshuliang/增益"));
            Assert.Empty(game.Exceptions);
        }

        // At 50 fps the watchdog never strikes; on a device under 30 fps, 11 strikes of
        // 10 s cap the cats at the current count and add 60 / (cap / 5) to the multiplier.
        [Fact]
        public void TheFpsWatchdogCapsTheCatsOnASlowDevice()
        {
            var game = new Game(1).Start();
            Buy(game, 10);
            game.Run("seconds 120");
            var meter = game.Get<fps>("Main Camera");
            // With the meter left running, the measured rate settles at 50 frames per second, so
            // no strike occurs.
            Assert.Equal(50f, meter.m_CurrentFps, 3);
            Assert.Equal(60, game.Jumao.限制数量);
            Assert.Equal(0f, game.Jumao.系统增益);

            // The meter is disabled first so that it stops overwriting the rate with its own
            // measurement; the forced value of 20 is below the threshold of 30.
            meter.enabled = false;
            meter.m_CurrentFps = 20;
            // The cap is still untouched after 95 seconds but has been applied by 105 seconds,
            // which brackets the point where the last of the strikes lands.
            game.Run("seconds 95");
            Assert.Equal(60, game.Jumao.限制数量);
            game.Run("seconds 10");
            Assert.Equal(10, game.Jumao.限制数量);
            // The bonus is 60 / (10 / 5) = 60 / 2 = 30 for a cap of ten cats, and the on-screen
            // label shows it.
            Assert.Equal(30f, game.Jumao.系统增益);
            Assert.Equal("*30", game.Text("ziyuanshuliang/增益"));
            long food = game.Food;
            // A purchase at the cap must add no cat and spend no food, and must show the limit
            // message instead.
            game.Run("call shezhi mUIScript getBaimao", "frames 1");
            Assert.Equal(10, game.Jumao.mZhi.mao);
            Assert.Equal(food, game.Food);
            Assert.Equal("已达到最大上限, 请选择升级猫咪！", game.Text("Main/Canvas/tishixinxi"));
            Assert.Empty(game.Exceptions);

            // Fewer than five cats: a cap of 3 gives the top bonus, 6.
            game = new Game(1).Start();
            Buy(game, 3);
            game.Get<fps>("Main Camera").enabled = false;
            game.Get<fps>("Main Camera").m_CurrentFps = 20;
            // With 125 seconds the strikes have time to complete, and the cap equals the current
            // count of 3.
            game.Run("seconds 125");
            Assert.Equal(new[] { 3f, 6f }, new[] { game.Jumao.限制数量, game.Jumao.系统增益 });
            Assert.Empty(game.Exceptions);
        }

        // The start screen's drifting particles (newLizi, downXiaoshi); the rising food
        // notice (tishishangsheng); the sliding store buttons (uiMove); the locked other-game cover.
        [Fact]
        public void StartParticlesFoodNoticeAndStoreButtonsMoveAndFade()
        {
            // The game is created without Start, so it stays on the start screen where the
            // drifting particles spawn.
            var game = new Game(1);
            game.Run("seconds 1");
            GameObject mote = GameObject.Find("lizi(Clone)");
            Assert.NotNull(mote);
            // The particle's scale must lie between 1/3 and 1/1.5, and its green channel between
            // 0.6 and 1.
            Assert.InRange(mote.transform.localScale.x, 1 / 3f, 1 / 1.5f);
            Assert.InRange(mote.GetComponent<SpriteRenderer>().color.g, 0.6f, 1f);
            game.Run("seconds 3.4");
            Assert.True(mote == null);
            game.Run("call start startGame startGames", "seconds 4");
            Assert.Null(GameObject.Find("newlizi2"));

            Assert.True(game.Active("otherGame/background"));
            // Buys until the food total moves off its starting value of 66666, with at most five
            // tries, so exactly one paid purchase triggers the notice.
            for (int i = 0; i < 5 && game.Food == 66666; i++) game.Run("call shezhi mUIScript getBaimao", "frames 1");
            var notice = game.Get<tishishangsheng>("Main/Canvas/增加提示");
            Assert.Equal("-500", game.Text("Main/Canvas/增加提示/Text"));
            // The notice rises 2 units per frame from 771 and loses 0.005 alpha per frame. One
            // frame after the purchase it sits at 773; one second later, at frame 51, it is at 771
            // + 102 = 873 with alpha 1 - 0.255 = 0.745.
            Assert.Equal(771f + 2f, notice.transform.localPosition.y, 3);
            game.Run("seconds 1");
            Assert.Equal(771f + 2f * 51, notice.transform.localPosition.y, 3);
            Assert.Equal(1f - 0.005f * 51, notice.GetComponent<CanvasGroup>().alpha, 3);
            game.Run("seconds 3");
            Assert.False(notice.gameObject.activeSelf);

            game.Run("call shezhi mUIScript openStore", "seconds 1");
            var white = game.Get<uiMove>("store/baimao");
            // One second after opening, the button has slid exactly 100 units from the origin,
            // partway to its end point.
            Assert.Equal(100f, white.transform.localPosition.magnitude, 1);
            game.Run("seconds 3");
            // After three more seconds the button must have reached its end position and be fully
            // opaque, along with its child text.
            Assert.Equal(new Vector3(240, -220), white.transform.localPosition);
            Assert.Equal(1f, white.GetComponent<Image>().color.a, 3);
            Assert.Equal(1f, white.transform.Find("Text").GetComponent<Text>().color.a, 3);
            Assert.Equal(new Vector3(0, 250), game.Get<uiMove>("store/chuzheng").transform.localPosition);
            // Closing slides the button back to the origin and fades it to fully transparent.
            game.Run("call shezhi mUIScript cloceStore", "seconds 4");
            Assert.Equal(Vector3.zero, white.transform.localPosition);
            Assert.Equal(0f, white.GetComponent<Image>().color.a);
            Assert.Empty(game.Exceptions);
        }

        // The pinball's effects: trail particles (lizi), the merge burst (hebing) with its
        // pinwheel (fengche) or flying pieces (hebingMove), the explosion of two biggest balls
        // (zidongxiaoshi), the ripple of a bump (qiuCollision), the ball buttons (qiuButton).
        [Fact]
        public void PinballMergesBurstSpinExplodeAndRipple()
        {
            var game = new Game(1).Start();
            // The random seed is fixed so that the shots and the merges they lead to play out the
            // same on every run.
            UnityEngine.Random.InitState(21);
            game.Run("call bg_map GameMain qingzishangchang", "seconds 6");
            Transform balls = GameObject.Find("qiu").transform;
            GameObject trail = GameObject.Find("kong(Clone)");
            Assert.NotNull(trail);
            GameObject pinwheel = null, piece = null;
            bool exploded = false;
            for (int i = 0; i < 200 && !exploded; i++)
            {
                // Only balls that still have a Rigidbody2D and are not marked tunshi can still
                // merge.
                var live = balls.Cast<Transform>().Where(b => b.GetComponent<Rigidbody2D>() != null && !b.GetComponent<liziSystem>().tunshi).ToList();
                // Pairs are balls with the same name whose speeds differ by more than 1e-4, which
                // keeps a ball from pairing with itself. Ordering by name merges the lowest-named
                // pair first.
                Transform[] pair = live.SelectMany(a => live.Where(b => b.name == a.name && Math.Abs(
                    a.GetComponent<Rigidbody2D>().velocity.magnitude - b.GetComponent<Rigidbody2D>().velocity.magnitude) > 1e-4f)
                    .Select(b => new[] { a, b })).OrderBy(p => p[0].name).FirstOrDefault();
                // When no pair exists, another ball is shot and ten frames pass before the next
                // search.
                if (pair == null) { game.Run("call Tanqiu/mao shooterSystem shoot", "frames 10"); continue; }
                // The loop ends once a pair of "qiu5(Clone)" balls collides, which is the case
                // where two biggest balls explode.
                exploded = pair[0].name == "qiu5(Clone)";
                Host.Collide(pair[0].gameObject, pair[1].gameObject, Vector2.zero);
                game.Run("frames 1");
                // The ?? operator keeps the first pinwheel and piece that appear, so later merges
                // do not replace the references.
                pinwheel = pinwheel ?? GameObject.Find("fengche(Clone)");
                piece = piece ?? GameObject.Find("kuai(Clone)");
            }
            Assert.True(exploded);
            // The pinwheel stays attached to the merged "qiu2(Clone)" ball and must have a
            // positive scale.
            Assert.Equal("qiu2(Clone)", pinwheel.transform.parent.name);
            Assert.True(pinwheel.transform.localScale.x > 0);
            Vector3 at = piece.transform.position;
            game.Run("frames 15");
            GameObject blast = GameObject.Find("baozha(Clone)");
            Assert.Equal("baozha", blast.GetComponent<Animator>().CurrentState);
            Assert.NotEqual(at, piece.transform.position);
            // The destruction times are checked in stages: the blast is gone within 1.5 seconds,
            // the piece and the trail after 2 more, and the pinwheel after another 1.5.
            game.Run("seconds 1.5");
            Assert.True(blast == null);
            game.Run("seconds 2");
            Assert.True(piece == null && trail == null);
            game.Run("seconds 1.5");
            Assert.True(pinwheel == null);

            Transform small = balls.Cast<Transform>().First(b => b.name == "qiu1(Clone)");
            // The smallest ball is bumped against a ball with a different name, so the collision
            // produces a ripple and not a merge.
            Transform other = balls.Cast<Transform>().First(b => b.name != "qiu1(Clone)");
            Host.Collide(small.gameObject, other.gameObject, Vector2.zero);
            game.Run("frames 1");
            GameObject ripple = GameObject.Find("kuosan(Clone)");
            // The ripple must start at scale 1.08 and be destroyed within 1.1 seconds.
            Assert.Equal(1.08f, ripple.transform.localScale.x, 3);
            Assert.Equal("pengzhuang", Shots().Last());
            game.Run("seconds 1.1");
            Assert.True(ripple == null);

            // Clicking the third ball button enables its animator, switches it to "maoxianqiu 2"
            // and plays the "click" effect.
            game.Run("call Tanqiu/Canvas/shezhi/maoxianqiu/3 qiuButton OnPointerClick");
            Animator card = game.Get<Animator>("Tanqiu/Canvas/shezhi/maoxianqiu/3");
            Assert.True(card.enabled);
            Assert.Equal("maoxianqiu 2", card.CurrentState);
            Assert.Equal("click", Shots().Last());
            Assert.Empty(game.Exceptions);
        }

        // Each screen's music and the effects, by clip name from the sound bundle.
        [Fact]
        public void EachScreenPlaysItsMusicAndActionsTheirEffects()
        {
            var game = new Game(1);
            game.Run("seconds 4");
            AudioSource title = game.Get<AudioSource>("start");
            Assert.Equal("start", title.clip.name);
            Assert.True(title.isPlaying);
            game.Run("call start startGame startGames", "frames 2");
            SoundManager sound = SoundManager.Instance;
            // Right after starting, "jiazai" is the only one-shot played and the music volume is
            // still 0; four seconds later "cirmusic" loops at full volume.
            Assert.Equal(new[] { "jiazai" }, Shots());
            Assert.Equal(0f, sound.m_ASBGM.volume);
            game.Run("seconds 4");
            Assert.Equal("cirmusic", sound.m_ASBGM.clip.name);
            Assert.True(sound.m_ASBGM.isPlaying && sound.m_ASBGM.loop);
            Assert.Equal(1f, sound.m_ASBGM.volume);
            Buy(game, 1);
            Assert.Equal("goumai", Shots().Last());

            game.Run("call bg_map GameMain qingzishangchang", "frames 2");
            Assert.Equal("jiazai", sound.m_ASBGM.clip.name);
            game.Run("seconds 6");
            Assert.Equal("tanqiubeijing", sound.m_ASBGM.clip.name);
            // Skip(2) passes over "jiazai" and "goumai", so the third and fourth one-shots must be
            // the entry and loaded effects of the pinball.
            Assert.Equal(new[] { "jiazaijinru", "jiazaiwancheng" }, Shots().Skip(2).Take(2));
            // After 182 seconds the music must have switched to "jiesuan".
            game.Run("call Tanqiu/mao shooterSystem openTishi2 19", "seconds 182");
            Assert.Equal("jiesuan", sound.m_ASBGM.clip.name);
            game.Run("call Tanqiu/mao shooterSystem backMain", "seconds 6");
            Assert.Equal("cirmusic", sound.m_ASBGM.clip.name);
            // No one-shot may have been played without a clip; Shots turns such a call into the
            // string "null".
            Assert.DoesNotContain("null", Shots());
            Assert.Empty(game.Exceptions);
        }

        // The settings slider sets music, effects and the meows; the volume is kept by a
        // restart and shown by the pinball's own slider.
        [Fact]
        public void TheVolumeSliderSetsEverySourceAndIsKept()
        {
            var game = new Game(1).Start();
            game.Run("call shezhi mUIScript musicValue 0.4");
            Assert.Equal(0.4f, SoundManager.Instance.m_ASBGM.volume);
            Assert.Equal(0.4f, SoundManager.Instance.m_ASEffect.volume);
            // The one slider value sets the music source, the effect source and the audio sources
            // of all five nests.
            Assert.All(Enumerable.Range(1, 5), n => Assert.Equal(0.4f, Nest(game, n).GetComponent<AudioSource>().volume));
            game.Run("restart");
            game.Start();
            Assert.Equal(0.4f, SoundManager.Instance.m_ASBGM.volume);
            Assert.Equal(0.4f, SoundManager.Instance.m_ASEffect.volume);
            Assert.Equal(0.4f, Nest(game, 3).GetComponent<AudioSource>().volume);
            game.Run("call bg_map GameMain qingzishangchang", "seconds 6");
            // The pinball's own slider must open showing the saved value, and yinlianggaibian must
            // apply a new value to both the music and the effects.
            Assert.Equal(0.4f, game.Get<Slider>("yinyue").value);
            game.Get<Slider>("yinyue").value = 0.7f;
            game.Run("call Tanqiu/mao shooterSystem yinlianggaibian");
            Assert.Equal(0.7f, SoundManager.Instance.m_ASBGM.volume);
            Assert.Equal(0.7f, SoundManager.Instance.m_ASEffect.volume);
            Assert.Empty(game.Exceptions);
        }

        // CoroutineManager runs delays and repeats on bg_map, and a key stops or replaces them.
        [Fact]
        public void CoroutineManagerDelaysRepeatsAndRemovesByKey()
        {
            var game = new Game(1).Start();
            CoroutineManager runner = CoroutineManager.Instance;
            // The runner must live on the same GameObject as game.GM.
            Assert.Same(game.GM.gameObject, runner.gameObject);
            int frame = 0, delayed = 0, repeated = 0, stopped = 0, replaced = 0, real = 0;
            runner.DelayFrame(() => frame++);
            runner.DelayTime(1f, () => delayed++);
            runner.DelayRealTime(0.5f, () => real++);
            // Repeat takes an interval, a count and an action, plus a key that Remove can use
            // later.
            runner.Repeat(0.5f, 3, () => repeated++, "r");
            runner.Repeat(0.2f, 10, () => stopped++, "s");
            runner.DelayTime(0.3f, () => replaced++, "k");
            // Reusing key "k" replaces the 0.3-second delay, so only the 0.6-second one runs and
            // replaced ends at 10, not 11.
            runner.DelayTime(0.6f, () => replaced += 10, "k");
            Assert.Equal(0, frame);
            game.Run("frames 1");
            Assert.Equal(1, frame);
            // At about 0.5 seconds: the repeat has run once, the 0.2-second repeat twice (at 0.2
            // and 0.4), and the real-time delay once.
            game.Run("seconds 0.5");
            Assert.Equal(1, repeated);
            Assert.Equal(2, stopped);
            Assert.Equal(1, real);
            runner.Remove("s");
            // Removing a key that was never registered must not throw.
            runner.Remove("unknown");
            // At about 1.1 seconds the one-second delay has run, and "s" has stayed at 2 since it
            // was removed.
            game.Run("seconds 0.6");
            Assert.Equal(1, delayed);
            Assert.Equal(2, stopped);
            Assert.Equal(10, replaced);
            // At about 2.1 seconds "r" has reached its limit of 3 runs, and the frame delay has
            // still fired only once.
            game.Run("seconds 1");
            Assert.Equal(3, repeated);
            Assert.Equal(1, frame);
            Assert.Empty(game.Exceptions);
        }

        // AssetBundleManager loads the sound bundle from StreamingAssets (also async, done
        // a frame later) and gives its assets by name; the save is AppConst.GameGlobalFile.
        [Fact]
        public void AssetBundlesLoadAndGiveTheirAssetsAndTheSaveUsesAppConst()
        {
            var game = new Game(1);
            game.Run("seconds 1");
            AssetBundleManager bundles = AssetBundleManager.Instance;
            bundles.Init();
            // Right after Init the load is in progress: asking again returns the same request
            // object, and LoadAsset returns null until the load finishes.
            AssetBundleCreateRequest request = bundles.LoadAssetBundleAsync(AssetBundleNames.sound);
            Assert.True(bundles.IsLoadAseetBundle);
            Assert.Same(request, bundles.LoadAssetBundleAsync(AssetBundleNames.sound));
            Assert.Null(bundles.LoadAsset<AudioClip>(AssetBundleNames.sound, "click"));
            game.Run("call start startGame startGames", "frames 2");
            // Once loading has finished, a new request for the loaded bundle returns null, while
            // assets can be fetched by name.
            Assert.False(bundles.IsLoadAseetBundle);
            Assert.Same(bundles, AssetBundleManager.Instance);
            Assert.Null(bundles.LoadAssetBundleAsync(AssetBundleNames.sound));
            Assert.Equal("铃铃铛铛", bundles.LoadAsset<AudioClip>(AssetBundleNames.sound, "铃铃铛铛").name);
            Assert.Null(bundles.LoadAsset<AudioClip>(AssetBundleNames.sound, "nothing"));
            // Every name in the SoundName enum must exist as a clip in the sound bundle.
            Assert.All(Enum.GetNames(typeof(SoundName)), n => Assert.NotNull(bundles.LoadAsset<AudioClip>(AssetBundleNames.sound, n)));

            game.Run("seconds 4");
            string save = Path.Combine(game.DataDir, AppConst.GameGlobalFile);
            // The save file in the data directory must hold a starting ziyuan of 66666.
            Assert.Equal(66666, (long)JsonMapper.ToObject(File.ReadAllText(save))["ziyuan"]);
            Assert.Empty(game.Exceptions);
        }
    }
}
