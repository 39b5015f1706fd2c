// First run, save and restart; the food counter; buying, merging and feeding cats.
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace CatGame.Tests
{
    public class CatTests
    {
        /// <summary>
        /// Ui and Moudle fetch components from the objects named in quotes through g.Get. Cat goes
        /// through Session.Path, so it needs a started game in which that cat object under
        /// maoguanli already exists.
        /// </summary>
        static mUIScript Ui(Game g) { return g.Get<mUIScript>("shezhi"); }
        static MaoMoudle Moudle(Game g) { return g.Get<MaoMoudle>("jumao"); }
        static MaoMove Cat(string name) { return Session.Path("maoguanli/" + name).GetComponent<MaoMove>(); }
        static string Notice(Game g) { return g.Jumao.tishixinxi.GetComponent<Text>().text; }
        /// <summary>
        /// Tests use Contains to check that a sound was played at all, and Last to check the most
        /// recent one, so the order of OneShots matters to them.
        /// </summary>
        static string[] Clips() { return SoundManager.Instance.m_ASEffect.OneShots.Select(c => c.name).ToArray(); }
        static string SavePath(Game g) { return Path.Combine(g.DataDir, AppConst.GameGlobalFile); }
        /// <summary>
        /// The save is read from disk on each call, so it shows only what the game has written by
        /// that moment; the tests use it to check that each change of food was saved at once.
        /// </summary>
        static JsonData Save(Game g) { return JsonMapper.ToObject(File.ReadAllText(SavePath(g))); }

        /// <summary>A cat of kind 0..4 (white..yellow) with its stars, spawned as the game spawns one.</summary>
        static MaoMove Spawn(Game g, int kind, int stars)
        {
            // addMao and newMao are both called, so the cat is counted and also given an object;
            // setting 星级 afterwards lets a test skip the feeding needed to reach those stars.
            g.Jumao.addMao(kind);
            MaoMove cat = g.Jumao.newMao(kind, default(Vector2)).GetComponent<MaoMove>();
            cat.星级 = stars;
            return cat;
        }
        static int[] Kinds(Game g)
        {
            // The kinds are sorted so the assertions don't depend on spawn order; the stub's
            // GetComponentsInChildren skips inactive objects, so a cat whose object is inactive is
            // left out.
            return Session.Path("maoguanli").GetComponentsInChildren<MaoAward>().Select(a => a.type).OrderBy(t => t).ToArray();
        }

        [Fact]
        public void FirstRunGivesTheGiftsAndARestartRestoresTheSavedGameAndTheTimeAway()
        {
            // With seed 1, the first run is expected to grant 66666 food, show it in the gain
            // notice, and save isOnePlay as 0 at once.
            var game = new Game(1).Start();
            Assert.Equal(66666, game.Food);
            Assert.Equal("+66666", game.Text("Main/Canvas/增加提示/Text"));
            Assert.Equal(3, game.GM.pkSize);
            Assert.Equal(1, game.Jumao.停止移动);
            Assert.Equal(0, (int)Save(game)["isOnePlay"]);

            Ui(game).getBaimao();
            Ui(game).getBaimao();
            // A scripted hold of 20 is expected to give 19 feeds, one fewer than the held steps,
            // just as a hold of 10 gives 9 in the feeding test below; the extra second lets the
            // last feeds land.
            game.Run("hold maoguanli/mao0 20", "seconds 1");
            // The volume is set after feeding, so the save written here must carry it through the
            // restart, to both the music source and the cat sound.
            Ui(game).musicValue(0.3f);
            Assert.Equal(19, Cat("mao0").经验);
            // 2 cats at 500, 19 feeds at 10 x type 1 x 2.
            Assert.Equal(66666 - 1000 - 19 * 20, (long)Save(game)["ziyuan"]);

            // 95 minutes away: 95 / 30 + 1 = 4, so timed rewards 1 to 3 are waiting.
            JsonData save = Save(game);
            // Moving the saved logout time back by 95 makes the restart see 95 of time away.
            // Before the restart the food is 66666 - 1000 - 380 = 65286, and the same 65286 is
            // expected afterwards, so the time away adds no food by itself.
            save["上次下线时间"] = (int)save["上次下线时间"] - 95;
            File.WriteAllText(SavePath(game), JsonMapper.ToJson(save));
            game.Run("restart");
            game.Start();

            Assert.Equal(65286, game.Food);
            Assert.Equal("65286", game.Text("ziyuanshuliang/text"));
            Assert.Equal("2", game.Text("maoshuliang/text"));
            Assert.Equal(new[] { 1, 1 }, Kinds(game));
            Assert.Equal(19, Cat("mao0").经验);
            Assert.Equal(0, Cat("mao1").经验);
            Assert.Equal(3, game.GM.pkSize);
            Assert.Equal(0.3f, SoundManager.Instance.m_ASBGM.volume, 3);
            Assert.Equal(0.3f, game.Get<AudioSource>("bg_map/maojiao1").volume, 3);
            Assert.Equal(new[] { true, true, true, false }, new[] { 1, 2, 3, 4 }.Select(i => game.Active("时限奖励/" + i)).ToArray());
            // game.Exceptions collects what the run threw; every test that checks it expects none.
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void ARestartRebuildsCatsAwayOfEachKindInTheirRecordsAndBringsThemHome()
        {
            var game = new Game(1).Start();
            for (int i = 0; i < 3; i++) Ui(game).getBaimao();
            Cat("mao0").星级 = 2;
            Cat("mao1").星级 = 2;
            // getHeimao merges mao0 and mao1, both at 2 stars, leaving the third white cat as mao2
            // with 1 star. One more white cat is then bought, so the restart should find two white
            // cats and one black.
            Ui(game).getHeimao();
            Cat("mao2").星级 = 1;
            Ui(game).getBaimao();
            // The black cat goes out before the white one with a star.
            game.GM.chuzhengyouxia(false);
            // The white cat sent out must be the one with a star: after the restart the white
            // records read isExe true, false with stars 1, 0.
            game.GM.chuzhengzuoshang(false);
            game.Run("restart");
            game.Start();

            var white = game.Jumao.baimaoList.Cast<Main_Jumao.MaoXinXi>().ToArray();
            var black = game.Jumao.heimaoList.Cast<Main_Jumao.MaoXinXi>().ToArray();
            Assert.Equal(new[] { true, false }, white.Select(m => m.isExe).ToArray());
            Assert.Equal(new[] { 1, 0 }, white.Select(m => m.obj.GetComponent<MaoMove>().星级).ToArray());
            Assert.Equal(new[] { true }, black.Select(m => m.isExe).ToArray());
            Assert.Equal(2, black[0].obj.GetComponent<MaoAward>().type);
            // Each away record's type must match the MaoAward.type of the cat it points to, so the
            // rebuild must not swap kinds between records.
            foreach (GameMain.CZMaoXinXi away in game.GM.chuzhengdemao)
                Assert.Equal(away.type, away.mao.obj.GetComponent<MaoAward>().type);

            // 21 seconds later every trip should be over: chuzhengdemao is empty and no cat of
            // either kind is still marked isExe.
            game.Run("seconds 21");
            Assert.Empty(game.GM.chuzhengdemao);
            Assert.DoesNotContain(game.Jumao.baimaoList.Cast<Main_Jumao.MaoXinXi>().Concat(game.Jumao.heimaoList.Cast<Main_Jumao.MaoXinXi>()), m => m.isExe);
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void TheFoodCounterShowsGainsAndSpendingWithARisingNotice()
        {
            var game = new Game(1).Start();
            // Five seconds in, the first-run gain notice is already hidden, so the checks below
            // see only the new gain.
            game.Run("seconds 5");
            Assert.False(game.Active("Main/Canvas/增加提示"));

            // 66666 + 50000 = 116666 must appear at once on the counter, in the notice as +50000,
            // and in the save.
            Moudle(game).addFood(50000);
            Assert.Equal("116666", game.Text("ziyuanshuliang/text"));
            Assert.Equal(45, game.Get<Text>("ziyuanshuliang/text").fontSize);
            Assert.Equal("+50000", game.Text("Main/Canvas/增加提示/Text"));
            Assert.Equal(116666, (long)Save(game)["ziyuan"]);

            // 116666 - 6666 = 110000, and the game's food, mZhi.ziyuan, the counter and the save
            // must all agree on it.
            Moudle(game).reduceFood(6666);
            Assert.Equal(110000, game.Food);
            Assert.Equal(110000, game.Jumao.mZhi.ziyuan);
            Assert.Equal("110000", game.Text("ziyuanshuliang/text"));
            Assert.Equal("-6666", game.Text("Main/Canvas/增加提示/Text"));
            Assert.Equal(110000, (long)Save(game)["ziyuan"]);

            // It rises 2 a tick and fades 0.005 a tick from (-370.85, 771), then hides.
            game.Run("frames 100");
            // 100 ticks give 771 + 2 × 100 = 971 and 1 - 0.005 × 100 = 0.5. After 101 more ticks
            // the alpha would be 1 - 0.005 × 201 < 0, and by then the notice is hidden.
            Assert.Equal(971f, game.Get<RectTransform>("Main/Canvas/增加提示").localPosition.y, 2);
            Assert.Equal(0.5f, game.Get<CanvasGroup>("Main/Canvas/增加提示").alpha, 2);
            game.Run("frames 101");
            Assert.False(game.Active("Main/Canvas/增加提示"));
            // The animation itself must not touch the food.
            Assert.Equal(110000, game.Food);
        }

        [Fact]
        public void AnEditOfFoodAloneIsRevertedAndAnEditWithItsFirstCopyToo()
        {
            var game = new Game(1).Start();
            // Raising food directly by 20000, with no copy changed, is expected to be undone by
            // the next frame.
            Moudle(game).food += 20000;
            game.Run("frames 1");
            Assert.Equal(66666, game.Food);

            // Within the 10000 margin an edit stays.
            Moudle(game).food += 5000;
            game.Run("frames 1");
            // 66666 + 5000 = 71666 is kept.
            Assert.Equal(71666, game.Food);

            Moudle(game).reduceFood(5000);
            Moudle(game).food += 20000;
            // At this point food is 86666 and lockfood is 606662. The expected 66661 and 466627
            // (66661 × 7) show that both were replaced from the other copy.
            Moudle(game).lockfood = Moudle(game).food * 7;
            game.Run("frames 1");
            // The second copy is food / 7 = 9523, and 9523 x 7 = 66661.
            Assert.Equal(66661, game.Food);
            Assert.Equal(66661 * 7, Moudle(game).lockfood);
        }

        [Fact]
        public void BuyingAWhiteCatSpendsTheTablePriceAndSpawnsIt()
        {
            var game = new Game(1).Start();
            Ui(game).getBaimao();
            game.Run("frames 1");
            // The first cat costs 500: 66666 - 500 = 66166.
            Assert.Equal(66166, game.Food);
            Assert.Equal(1, Session.Path("maoguanli/mao0").GetComponent<MaoAward>().type);
            Assert.Equal("1", game.Text("maoshuliang/text"));
            Assert.Contains("goumai", Clips());
            // The price row is the cat count: row 1 for 0 and 1 cat, then row 2 (500 x 2).
            Assert.Equal("500", game.Text("store/baimao/Text"));
            Ui(game).getBaimao();
            // 66166 - 500 = 65666, as the second cat is still on row 1; the label then shows the
            // next price, row 2.
            Assert.Equal(65666, game.Food);
            Assert.Equal("1000", game.Text("store/baimao/Text"));
            // Index 1 of the saved baimao entry holds 2 after two purchases.
            Assert.Equal(2, (int)Save(game)["baimao"][1]);
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void TheTablesChanceGivesAFreeYellowCatInsteadOfAWhiteOne()
        {
            // Seed 7 draws under huangmao (10 of 200) on the first purchase.
            var game = new Game(7).Start();
            Ui(game).getBaimao();
            // The yellow cat costs nothing: food stays 66666, and the cat counts in huangmao.y
            // instead of baimao.y.
            Assert.Equal(66666, game.Food);
            Assert.Equal(new[] { 5 }, Kinds(game));
            Assert.Equal(0f, game.Jumao.baimao.y);
            Assert.Equal(1f, game.Jumao.huangmao.y);
            Assert.Equal("1", game.Text("maoshuliang/text"));
            Ui(game).getBaimao();
            // The next purchase is a normal white cat at 500, giving kinds 1 and 5.
            Assert.Equal(66166, game.Food);
            Assert.Equal(new[] { 1, 5 }, Kinds(game));
        }

        [Fact]
        public void TheCatCapRefusesTheSixtyFirstCat()
        {
            var game = new Game(1).Start();
            // 2066666 covers all 60 purchases: 500 × (1 + 1 + 2 + … + 59) = 885500. The 90-try
            // bound only stops the loop if a purchase is refused early.
            Moudle(game).addFood(2000000);
            for (int i = 0; i < 90 && game.Jumao.maoSize < 60; i++) Ui(game).getBaimao();
            Assert.Equal(60, game.Jumao.maoSize);
            // The price row stops at the cap: row 60.
            Assert.Equal("30000", game.Text("store/baimao/Text"));
            long food = game.Food;
            // The 61st purchase must leave both the cat count and the food as they were, and show
            // the cap notice.
            Ui(game).getBaimao();
            Assert.Equal(60, game.Jumao.maoSize);
            Assert.Equal(food, game.Food);
            Assert.Equal("已达到最大上限, 请选择升级猫咪！", Notice(game));
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void FoodNotAboveThePriceOffersTheAdThatPaysTheReward()
        {
            var game = new Game(1).Start();
            // This leaves exactly 500, the price of the first cat; a purchase is refused unless
            // food is above the price.
            Moudle(game).reduceFood(66666 - 500);
            Ui(game).getBaimao();
            Assert.Equal(0, game.Jumao.maoSize);
            Assert.Equal(500, game.Food);
            Assert.Equal("feifacaozuo", Clips().Last());
            Assert.True(game.Active("Main/Canvas/奖励窗口"));
            Assert.Equal("资源不足, 是否观看广告以获得 一个亿 资源？", game.Text("Main/Canvas/奖励窗口/Text"));

            game.Get<Main_Jumao>("jumao").奖励窗口点击();
            // Two frames after the ad is accepted, food is 500 + 200000000 = 200000500, and the
            // reward label shows only the amount gained.
            game.Run("frames 2");
            // Ad type 2: 1e8 + 1e8 at form 0.
            Assert.Equal(200000500, game.Food);
            Assert.Equal("200000000", game.Text("Main/Canvas/jiangli/Text"));
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void FullStarCatsMergeTwoWhiteToBlackThreeBlackToBlueFourBlueToRed()
        {
            var game = new Game(1).Start();
            Ui(game).getBaimao();
            Ui(game).getBaimao();
            Cat("mao0").星级 = 2;
            Cat("mao1").星级 = 2;
            Ui(game).getHeimao();
            game.Run("frames 1");
            // Row 2 of heimao: 2000 x 2.
            Assert.Equal(66666 - 1000 - 4000, game.Food);
            Assert.Equal(new[] { 2 }, Kinds(game));
            Assert.Equal("1", game.Text("maoshuliang/text"));
            Assert.Contains("tisheng", Clips());

            game.Jumao.heimaoList.Cast<Main_Jumao.MaoXinXi>().Single().obj.GetComponent<MaoMove>().星级 = 3;
            Spawn(game, 1, 3);
            Spawn(game, 1, 3);
            Ui(game).getLanmao();
            game.Run("frames 1");
            // Three full black cats at 3 stars merge into one blue; the price row is 3, the cat
            // count at the time: 61666 - 24000 = 37666.
            Assert.Equal(61666 - 3 * 8000, game.Food);
            Assert.Equal(new[] { 3 }, Kinds(game));

            Moudle(game).addFood(100000);
            game.Jumao.lanmaoList.Cast<Main_Jumao.MaoXinXi>().Single().obj.GetComponent<MaoMove>().星级 = 4;
            for (int i = 0; i < 3; i++) Spawn(game, 2, 4);
            Ui(game).getHongmao();
            game.Run("frames 1");
            // After adding 100000, food is 137666, and four blue cats at 4 stars pay row 4: 137666
            // - 120000 = 17666. Only the red cat is left.
            Assert.Equal(137666 - 4 * 30000, game.Food);
            Assert.Equal(new[] { 4 }, Kinds(game));
            Assert.Equal(new Vector3(0, 0, 0), new Vector3(game.Jumao.baimao.y, game.Jumao.heimao.y, game.Jumao.lanmao.y));
            Assert.Equal(1f, game.Jumao.hongmao.y);
            Assert.Equal(1, game.Jumao.maoSize);
            Assert.Equal("1", game.Text("maoshuliang/text"));
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void AMergeIsRefusedWithTooFewFullStarCatsAtHome()
        {
            var game = new Game(1).Start();
            Ui(game).getBaimao();
            Cat("mao0").星级 = 2;
            Ui(game).getHeimao();
            Assert.Equal("没有可以升级的猫咪！\n需要2只满级的小白猫哦~", Notice(game));

            // Two white cats, one short of a star.
            Ui(game).getBaimao();
            Cat("mao1").星级 = 1;
            long food = game.Food;
            // The notice is hidden first, so seeing its text again proves it was shown anew and
            // not left over from before.
            game.Jumao.tishixinxi.SetActive(false);
            Ui(game).getHeimao();
            Assert.Equal("没有可以升级的猫咪！\n需要2只满级的小白猫哦~", Notice(game));
            // Both full, but one is away.
            Cat("mao1").星级 = 2;
            // With one of the two full white cats sent away, only one is at home. No food is
            // spent, both cats stay, and baimao.y still counts 2.
            game.GM.chuzhengzuoshang(false);
            Ui(game).getHeimao();
            game.Run("frames 1");
            Assert.Equal(food, game.Food);
            Assert.Equal(new[] { 1, 1 }, Kinds(game));
            Assert.Equal(2f, game.Jumao.baimao.y);

            // Three black cats are needed for a blue one, four blue for a red one.
            Spawn(game, 1, 3);
            Spawn(game, 1, 3);
            Ui(game).getLanmao();
            Assert.Equal("没有可以升级的猫咪！\n需要3只满级的小灰猫哦~", Notice(game));
            // Three blue cats at 4 stars, one short of the four needed.
            for (int i = 0; i < 3; i++) Spawn(game, 2, 4);
            // Row 7 of hongmao: 30000 x 7, under the food held.
            Moudle(game).addFood(300000);
            // 2 white, 2 black and 3 blue make the 7 cats, so the row-7 price of 210000 is within
            // the food held. The refusal comes from the count of blue cats alone, and no food is
            // taken.
            Ui(game).getHongmao();
            Assert.Equal("没有可以升级的猫咪！\n需要4只满级的小蓝猫哦~", Notice(game));
            Assert.Equal(food + 300000, game.Food);
            Assert.Equal(7, game.Jumao.maoSize);
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void HoldingACatFeedsItToFullStarsAndAQuickSecondReleaseOpensAscension()
        {
            var game = new Game(1).Start();
            Ui(game).getBaimao();
            MaoMove cat = Cat("mao0");
            game.Run("hold maoguanli/mao0 10", "seconds 1");
            // 9 feeds arrived at 10 x type 1 x 2 each; size 0.8 + 9 / 70 x 0.55.
            Assert.Equal(9, cat.经验);
            Assert.Equal(66166 - 9 * 20, game.Food);
            // 0.8 + 9 / 70 × 0.55 ≈ 0.8707; the scale grows with each feed that lands.
            Assert.Equal(0.8f + 9f / 70f * 0.55f, cat.transform.localScale.x, 4);
            Assert.Contains("shiyong", Clips());

            game.Run("hold maoguanli/mao0 100", "seconds 1");
            // 35 exp a star: 35 x 20 for the first star, 35 x 40 for the second.
            Assert.Equal(2, cat.星级);
            Assert.Equal(0, cat.经验);
            // 700 + 1400 = 2100 is spent, and the exp resets to 0 at full stars.
            Assert.Equal(66166 - 35 * 20 - 35 * 40, game.Food);
            // 1.35 is 0.8 + 0.55, the top of the same size formula.
            Assert.Equal(1.35f, cat.transform.localScale.x, 4);
            Transform crown = cat.transform.Find("baimao/皇冠");
            Assert.True(crown.gameObject.activeSelf);
            // At 2 stars the crown under baimao is shown with sprite 皇冠2.
            Assert.Equal("皇冠2", crown.GetComponent<SpriteRenderer>().sprite.name);
            Assert.Contains("jiazaiwancheng", Clips());
            Assert.False(game.Active("Main/Canvas/升阶"));

            // The 2 seconds let the earlier hold end first. Then two short holds back to back
            // count as a quick second release, which opens 升阶 without spending food.
            game.Run("seconds 2", "hold maoguanli/mao0 3", "hold maoguanli/mao0 3");
            Assert.True(Ui(game).升阶窗口);
            Assert.True(game.Active("Main/Canvas/升阶"));
            Assert.Equal(66166 - 2100, game.Food);
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void AFeedCountsOnlyWhenItReachesTheCat()
        {
            var game = new Game(1).Start();
            Ui(game).getBaimao();
            game.Run("frames 1");
            MaoMove cat = Cat("mao0");
            // x + y here is that of the feed's start (-2.3, 3.55), far away.
            cat.transform.localPosition = new Vector3(1f, 0.25f);
            game.Run("hold maoguanli/mao0 1");
            Assert.Equal(0, cat.经验);
            // After one short hold, the feed effect object exists but no exp has been added yet.
            // Exp rises to 1 only once the effect has had a second to reach the cat.
            Assert.NotNull(GameObject.Find("食用效果(Clone)"));
            game.Run("seconds 1");
            Assert.Equal(1, cat.经验);
        }

        [Fact]
        public void AStarThatTurnsTheCatYellowKeepsTheCatCount()
        {
            // Seed 6 draws under 500 of 10000 when the first star comes.
            var game = new Game(6).Start();
            Ui(game).getBaimao();
            game.Run("hold maoguanli/mao0 100", "seconds 1");
            // The kind changes from 1 to 5 while maoSize, mZhi.mao and the count label all stay at
            // 1.
            Assert.Equal(new[] { 5 }, Kinds(game));
            Assert.Equal(0f, game.Jumao.baimao.y);
            Assert.Equal(1f, game.Jumao.huangmao.y);
            Assert.Equal(1, game.Jumao.maoSize);
            Assert.Equal(1, game.Jumao.mZhi.mao);
            Assert.Equal("1", game.Text("maoshuliang/text"));
        }

        [Fact]
        public void FeedingNeedsFoodAndAscensionNeedsFullStarsAndAQuickRelease()
        {
            var game = new Game(1).Start();
            Ui(game).getBaimao();
            // A quick double hold on a cat without full stars shows the notice and leaves 升阶窗口
            // false.
            game.Run("hold maoguanli/mao0 3", "hold maoguanli/mao0 3");
            Assert.Equal("需要满星级的猫咪!", Notice(game));
            Assert.False(Ui(game).升阶窗口);

            Cat("mao0").星级 = 2;
            // Even at full stars, holds 1.1 seconds apart are too slow to open ascension.
            game.Run("seconds 2", "hold maoguanli/mao0 3", "seconds 1.1", "hold maoguanli/mao0 3");
            Assert.False(Ui(game).升阶窗口);

            // A white cat with no star costs 20 a feed.
            Ui(game).getBaimao();
            // This leaves 19, one under the 20 a feed costs this cat.
            Moudle(game).reduceFood((int)game.Food - 19);
            game.Run("seconds 2", "hold maoguanli/mao1 10", "seconds 1");
            Assert.Equal(0, Cat("mao1").经验);
            Assert.Equal(19, game.Food);
            Assert.True(game.Active("Main/Canvas/奖励窗口"));
            // The whole hold must give no feed, spend nothing and open the ad window; this prompt
            // is a different string from the one after a refused purchase, so each wording is
            // checked on its own.
            Assert.Equal("资源不足, 是否观看广告获得 一个亿 资源？", game.Text("Main/Canvas/奖励窗口/Text"));
            Assert.Empty(game.Exceptions);
        }
    }
}
