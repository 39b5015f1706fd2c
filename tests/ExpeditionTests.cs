using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

namespace CatGame.Tests
{
    public class ExpeditionTests
    {
        static GameObject Cat(ArrayList list, int i) { return ((Main_Jumao.MaoXinXi)list[i]).obj; }
        static string Label(Game game, string path) { return game.GM.transform.parent.Find(path).GetComponent<UnityEngine.UI.Text>().text; }
        static string[] Effects() { return SoundManager.Instance.m_ASEffect.OneShots.Select(c => c.name).ToArray(); }

        // A white cat held-sent from its button is away 10 s, then walks to the award
        // point and brings 数值增量 (100) × type 1 × (1 + 总收益 0) food home, and may be sent again.
        [Fact]
        public void ASentCatComesBackAfterItsTimeAndBringsFoodHome()
        {
            var game = new Game().Start();
            game.Get<mUIScript>("shezhi").getBaimao();
            GameObject cat = Cat(game.Jumao.baimaoList, 0);
            long food = game.Food;
            game.Run("down chuzhenganniu/1", "frames 10", "up chuzhenganniu/1");
            Assert.Single(game.GM.chuzhengdemao);
            Assert.Equal(1, cat.GetComponent<MaoMove>().isExe);
            Assert.Equal(new[] { "chuzheng", "feifacaozuo" }, Effects().Skip(Effects().Length - 2));

            game.Run("seconds 9.5");
            Assert.Single(game.GM.chuzhengdemao);
            game.Run("seconds 0.7");
            Assert.Empty(game.GM.chuzhengdemao);
            Assert.True(cat.GetComponent<MaoAward>().isJIshi);
            Assert.Equal(food, game.Food);

            game.Run("seconds 8");
            Assert.Equal(food + 100, game.Food);
            Assert.False(cat.GetComponent<MaoAward>().isJIshi);
            Assert.Equal(0, cat.GetComponent<MaoMove>().isExe);
            game.Run("down chuzhenganniu/1", "frames 2", "up chuzhenganniu/1");
            Assert.Single(game.GM.chuzhengdemao);
            Assert.Empty(game.Exceptions);
        }

        // The first run gives one day of auto mode, which the first daily reset leaves;
        // the white toggle then sends the white cat by itself (back after 8 s with its food); each
        // later daily reset uses up one day, and an ad buys 3 more.
        [Fact]
        public void AutoExpeditionsSendCatsAndTheDailyResetUsesADay()
        {
            var game = new Game().Start();
            game.Get<mUIScript>("shezhi").getBaimao();
            GameObject cat = Cat(game.Jumao.baimaoList, 0);
            long food = game.Food;
            Assert.Equal(1, game.GM.自动);

            game.Run("call bg_map GameMain 开启自动 1", "frames 1");
            Assert.True(game.GM.白猫自动);
            Assert.True(game.Active("zidong/1/paizi"));
            Assert.Single(game.GM.chuzhengdemao);
            Assert.True(cat.GetComponent<MaoAward>().自动);
            var away = (GameMain.CZMaoXinXi)game.GM.chuzhengdemao[0];
            Assert.Equal(8, away.overTime - Time.time, 1);
            game.Run("seconds 20");
            Assert.Equal(food + 100, game.Food);

            game.GM.gameTime -= 1;
            game.Run("frames 10");
            Assert.Equal(0, game.GM.自动);
            game.Run("call bg_map GameMain 开启自动 1");
            Assert.StartsWith("观看广告开启自动功能", game.Text("tishichuangkou/Text"));
            game.Run("call jumao Main_Jumao tishichuangkoudianji", "frames 2");
            Assert.Equal(3, game.GM.自动);

            game.GM.gameTime -= 1;
            game.Run("frames 10");
            Assert.Equal(2, game.GM.自动);
            game.Run("call bg_map GameMain 开启自动 1");
            Assert.False(game.GM.白猫自动);
            Assert.False(game.Active("zidong/1/paizi"));
            Assert.Empty(game.Exceptions);
        }

        // The store's expedition entry opens a sent-out match (180 s, target win_size of
        // row 1 = 1100); the PK entry is locked below level 15, and from level 15 uses one of the
        // three daily plays for a free match (60 s, target 2 × 1100).
        [Fact]
        public void ThePinballIsEnteredFromTheStoreAndTheSettings()
        {
            var game = new Game().Start();
            Assert.Equal("3", game.Text("store/chuzheng/Text"));
            game.Run("call bg_map GameMain qingzishangchang", "seconds 5");
            Assert.True(game.Active("Tanqiu"));
            Assert.False(game.Active("Main"));
            var shooter = game.Get<shooterSystem>("Tanqiu/mao");
            Assert.Equal(1, shooter.gameType);
            Assert.Equal(1100, shooter.mbfenshu);
            Assert.Equal(180f, shooter.gameTime);

            game = new Game().Start();
            game.Run("call bg_map GameMain gamePlay");
            Assert.Equal("等级不足", game.Text("tishixinxi"));
            Assert.True(game.Active("otherGame/background"));
            Assert.Equal(3, game.GM.pkSize);
            game.Jumao.growUp = 300;
            game.GM.saveData();
            game.Run("restart", "seconds 4", "call start startGame startGames", "seconds 4");
            Assert.True(game.Get<otherGameLock>("otherGame").isOpen);
            Assert.False(game.Active("otherGame/background"));
            game.Run("call bg_map GameMain gamePlay");
            Assert.Equal(2, game.GM.pkSize);
            Assert.Equal("2", Label(game, "Main/Canvas/shezhi/Content/otherGame/size"));
            game.Run("seconds 5");
            shooter = game.Get<shooterSystem>("Tanqiu/mao");
            Assert.Equal(2, shooter.gameType);
            Assert.Equal(2200, shooter.mbfenshu);
            Assert.Equal(60f, shooter.gameTime);
            Assert.Empty(game.Exceptions);
        }

        // The "watch an ad for 一个亿" offer pays guanggaoJiangli's 1e8 + 1e8 × 1 through the
        // ad stand-in; the food milestone (>= 100000) then prompts, its interstitial pays 6666666
        // (form 0) into the big cat's food, and the next prompt is a later milestone.
        [Fact]
        public void AdOffersPayTheirRewardAndMilestonesPromptOnce()
        {
            var game = new Game().Start();
            long food = game.Food;
            game.Run("call jumao Main_Jumao kanGuanggao");
            Assert.Equal("是否观看广告以获得 一个亿 奖励？", game.Text("奖励窗口/Text"));
            game.Run("call jumao Main_Jumao 奖励窗口点击", "frames 2");
            Assert.Equal(food + 200000000, game.Food);
            Assert.Equal("200000000", game.Text("jiangli/Text"));
            Assert.Equal(1, game.GM.广告次数);

            game.Run("call jumao Main_Jumao closeJiangli", "frames 10");
            Assert.StartsWith("恭喜您获得了 10 0000 + 的资源", game.Text("奖励窗口/Text"));
            game.Run("call jumao Main_Jumao 奖励窗口点击", "frames 2");
            Assert.Equal(food + 200000000 + 6666666, game.Food);
            Assert.Equal("6666666", game.Text("jiangli/Text"));
            Assert.Equal(2, game.GM.广告次数);
            game.Run("frames 10");
            Assert.StartsWith("恭喜您获得了 ", game.Text("奖励窗口/Text"));
            Assert.DoesNotContain("恭喜您获得了 10 0000 + ", game.Text("奖励窗口/Text"));
            Assert.Empty(game.Exceptions);
        }

        // The tutorial shows overlay 1 on the first run and waits; a click on the overlay
        // plays its exit animation, after which the next step shows overlay 2, then 3; step 3
        // then waits for two full-star white cats.
        [Fact]
        public void TutorialOverlaysFollowOneAnotherWhenClickedAway()
        {
            var game = new Game().Start();
            Assert.True(game.Active("额外功能/1"));
            Assert.False(game.Active("额外功能/2"));
            game.Run("seconds 2");
            Assert.False(game.Active("额外功能/2"));
            game.Run("call 额外功能/1 upstarMask 开始退出动画", "seconds 1");
            Assert.True(game.Active("额外功能/2"));
            Assert.Equal(2, game.GM.主界面指引);
            game.Run("call 额外功能/2 upstarMask 开始退出动画", "seconds 1");
            Assert.True(game.Active("额外功能/3"));
            game.Run("call 额外功能/3 upstarMask 开始退出动画", "seconds 2");
            Assert.Equal(3, game.GM.主界面指引);
            Assert.True(game.GM.动画完毕);
            Assert.False(game.Active("额外功能/4"));
            Assert.Empty(game.Exceptions);
        }

        // Refusals and the reward rule: no cat of the colour, a cat already away and a cat still
        // carrying its award home can't be sent; a yellow cat is away 60 s and brings
        // 100 × 5 × (1 + 总收益) home, 总收益 being 1 at level 10.
        [Fact]
        public void ExpeditionsRefuseBusyCatsAndPayByColourAndMultiplier()
        {
            var game = new Game(7).Start();
            game.Get<mUIScript>("shezhi").getBaimao();
            GameObject cat = Cat(game.Jumao.huangmaoList, 0);
            game.Run("down chuzhenganniu/1", "frames 2", "up chuzhenganniu/1");
            Assert.Empty(game.GM.chuzhengdemao);
            Assert.Equal("feifacaozuo", Effects().Last());
            game.Run("down chuzhenganniu/5", "frames 2", "up chuzhenganniu/5");
            var away = (GameMain.CZMaoXinXi)Assert.Single(game.GM.chuzhengdemao);
            Assert.Equal(60, away.overTime - Time.time, 1);
            game.Run("down chuzhenganniu/5", "frames 2", "up chuzhenganniu/5");
            Assert.Single(game.GM.chuzhengdemao);
            Assert.Equal("feifacaozuo", Effects().Last());

            game.Jumao.growUp = 200;
            long food = game.Food;
            game.Run("seconds 60.3", "down chuzhenganniu/5", "frames 2", "up chuzhenganniu/5");
            Assert.Empty(game.GM.chuzhengdemao);
            Assert.True(cat.GetComponent<MaoAward>().isJIshi);
            Assert.Equal(1f, game.Jumao.总收益);
            game.Run("seconds 10");
            Assert.Equal(food + 1000, game.Food);
            Assert.Empty(game.Exceptions);
        }

        // The daily reset restores today's entries (and the store's count of them), PK plays and
        // the ad allowance, never takes 自动 below 0, and runs once a day; entries used past 3
        // go to chaoCZsize.
        [Fact]
        public void TheDailyResetRestoresTodaysCountsOnce()
        {
            var game = new Game().Start();
            for (int i = 0; i < 4; i++) game.GM.jianshaoCZsize();
            Assert.Equal(3, game.GM.curCZsize);
            Assert.Equal(1, game.GM.chaoCZsize);
            Assert.Equal("0", game.Text("store/chuzheng/Text"));
            game.GM.pkSize = 0;
            game.GM.限制广告 = 0;

            game.GM.gameTime -= 1;
            game.Run("frames 10");
            Assert.Equal(0, game.GM.curCZsize);
            Assert.Equal(0, game.GM.chaoCZsize);
            Assert.Equal("3", game.Text("store/chuzheng/Text"));
            Assert.Equal(3, game.GM.pkSize);
            Assert.Equal(10, game.GM.限制广告);
            Assert.Equal(0, game.GM.自动);

            game.GM.jianshaoCZsize();
            game.Run("frames 10");
            Assert.Equal(1, game.GM.curCZsize);
            Assert.Empty(game.Exceptions);
        }

        // With today's entries or PK plays used up, the entry offers an ad instead of the match,
        // and the ad gives three more.
        [Fact]
        public void UsedUpEntriesAndPkPlaysOfferAnAdForThreeMore()
        {
            var game = new Game().Start();
            for (int i = 0; i < 3; i++) game.GM.jianshaoCZsize();
            game.Run("call bg_map GameMain qingzishangchang", "frames 2");
            Assert.True(game.Active("Main"));
            Assert.Equal("今日进入次数已用完, 是否观看广告增加3次进入机会？", game.Text("奖励窗口/Text"));
            game.Run("call jumao Main_Jumao 奖励窗口点击", "frames 2");
            Assert.Equal(0, game.GM.curCZsize);
            Assert.Equal("3", game.Text("store/chuzheng/Text"));

            game.Get<otherGameLock>("otherGame").isOpen = true;
            game.GM.pkSize = 0;
            game.Run("call bg_map GameMain gamePlay", "frames 2");
            Assert.True(game.Active("Main"));
            Assert.Equal("今日免费次数已用完, 是否观看广告进入？", game.Text("奖励窗口/Text"));
            game.Run("call jumao Main_Jumao 奖励窗口点击", "frames 2");
            Assert.Equal(3, game.GM.pkSize);
            Assert.Equal("3", Label(game, "Main/Canvas/shezhi/Content/otherGame/size"));
            Assert.Equal(2, game.GM.广告次数);
            Assert.Empty(game.Exceptions);
        }

        // Ad rewards follow the big cat's form: at form 2 (level above 0) the short-of-food offer
        // on buying pays 1e8 + 1e8 × 2 and buys nothing; the milestone interstitial pays
        // 233333333; every ad counts in 广告次数 and takes one of 限制广告.
        [Fact]
        public void AdRewardsFollowTheFormAndEveryAdIsCounted()
        {
            var game = new Game().Start();
            game.Jumao.拟态 = 2;
            game.Jumao.growUp = 20;
            game.Jumao.GetComponent<MaoMoudle>().reduceFood(66266);
            game.Get<mUIScript>("shezhi").getBaimao();
            Assert.Equal(0, game.Jumao.maoSize);
            Assert.Equal("资源不足, 是否观看广告以获得 一个亿 资源？", game.Text("奖励窗口/Text"));
            game.Run("call jumao Main_Jumao 奖励窗口点击", "frames 2");
            Assert.Equal(400 + 300000000, game.Food);
            Assert.Equal("300000000", game.Text("jiangli/Text"));

            game.Run("call jumao Main_Jumao closeJiangli", "frames 10", "call jumao Main_Jumao 奖励窗口点击", "frames 2");
            Assert.Equal(400 + 300000000 + 233333333, game.Food);
            Assert.Equal("233333333", game.Text("jiangli/Text"));
            Assert.Equal(2, game.GM.广告次数);
            Assert.Equal(8, game.GM.限制广告);
            Assert.Empty(game.Exceptions);
        }

        // Tutorial step 3 waits for two full-star white cats, then points at the store (overlay 1
        // with its hint); with the store open, step 4 shows overlay 4, and step 5 skips the hint
        // and shows overlay 5 at once. Step 14 gives 1000000 food, once.
        [Fact]
        public void TutorialStepsWaitForTheirConditionsAndTheStore()
        {
            var game = new Game(3).Start();
            foreach (string n in new[] { "1", "2", "3" })
                game.Run("call 额外功能/" + n + " upstarMask 开始退出动画", "seconds 1");
            game.Get<mUIScript>("shezhi").getBaimao();
            game.Get<mUIScript>("shezhi").getBaimao();
            game.Run("hold maoguanli/mao0 200", "seconds 1");
            Assert.False(game.Active("额外功能/1/GameObject"));
            game.Run("hold maoguanli/mao1 200", "seconds 1");
            Assert.True(game.Active("额外功能/1/GameObject"));
            Assert.Equal(4, game.GM.主界面指引);

            game.Run("call shezhi mUIScript openStore", "call 额外功能/1 upstarMask 开始退出动画", "seconds 1");
            Assert.True(game.Active("额外功能/4"));
            game.Run("call 额外功能/4 upstarMask 开始退出动画", "seconds 1");
            Assert.True(game.Active("额外功能/5"));
            Assert.Equal(7, game.GM.主界面指引);

            game = new Game().Start();
            game.GM.主界面指引 = 14;
            long food = game.Food;
            game.Run("call 额外功能/1 upstarMask 开始退出动画", "seconds 1");
            Assert.True(game.Active("额外功能/13"));
            Assert.Equal(food + 1000000, game.Food);
            game.Run("call 额外功能/13 upstarMask 开始退出动画", "seconds 1");
            Assert.True(game.Active("额外功能/14"));
            Assert.Equal(food + 1000000, game.Food);
            Assert.Empty(game.Exceptions);
        }
    }
}
