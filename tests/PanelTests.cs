// Feeding the big cat, ascension, timed rewards, popups, settings and store.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace CatGame.Tests
{
    public class PanelTests
    {
        /// <summary>
        /// Names of the clips recorded on the effect source's OneShots, in play order; tests check
        /// them with Contains, so ClearEffects is used where earlier sounds must not count.
        /// </summary>
        static string[] Effects() { return SoundManager.Instance.m_ASEffect.OneShots.Select(c => c.name).ToArray(); }
        static void ClearEffects() { SoundManager.Instance.m_ASEffect.OneShots.Clear(); }
        /// <summary>
        /// Reads how full a ring under 升级动画 is; the ascension test uses ring 1 to see the charge
        /// grow while held and drop back to 0 after release.
        /// </summary>
        static float Fill(Game g, string ring) { return g.Get<Image>("升级动画/" + ring).fillAmount; }

        /// <summary>Opens the store and holds the feed button for the given number of feeds (one on press, one a frame).</summary>
        static void Feed(Game g, int feeds)
        {
            // Opens the store only when the feed button is not already active, so repeated Feed
            // calls reuse the open store.
            if (!g.Active("store/jumaoshiyong")) g.Get<mUIScript>("shezhi").openStore();
            // The press feeds once and each of the feeds - 1 frames once more, so Feed(g, 1) runs
            // "frames 0" and feeds exactly once; the release ends the feeding.
            g.Run("down store/jumaoshiyong", "frames " + (feeds - 1), "up store/jumaoshiyong");
        }
        /// <summary>The big cat's ad offer, confirmed; it pays a frame later.</summary>
        static void AdFood(Game g)
        {
            // kanGuanggao opens the offer and 奖励窗口点击 confirms it; the two frames let the 200000000
            // reward reach game.Food.
            g.Run("call jumao Main_Jumao kanGuanggao", "call jumao Main_Jumao 奖励窗口点击", "frames 2");
        }
        /// <summary>Buys a white cat, holds it to full stars, and double-releases it: the ascension window opens.</summary>
        static void AscendingWhiteCat(Game g)
        {
            // getBaimao buys the cat; two frames let it appear as mao0, the 120-frame hold fills
            // its stars, and after a second the two one-frame holds are the double release that
            // sets 升阶窗口.
            g.Get<mUIScript>("shezhi").getBaimao();
            g.Run("frames 2", "hold mao0 120", "seconds 1", "hold mao0 1", "hold mao0 1");
        }

        [Fact]
        public void HoldingTheFeedButtonGrowsTheBigCat()
        {
            var game = new Game().Start();
            Feed(game, 20);
            Main_Jumao big = game.Jumao;
            // growUp 1..20 fed at the jumao table's rows: 55, 60, ... 150.
            Assert.Equal(21, big.growUp);
            // The twenty prices run 55 to 150 in steps of 5: 20 × (55 + 150) / 2 = 2050 spent,
            // leaving 64616 on the food counter, while the button shows the next price, 155.
            Assert.Equal(66666 - 2050, game.Food);
            Assert.Equal("64616", game.Text("ziyuanshuliang/text"));
            Assert.Equal("155", game.Text("store/jumaoshiyong/Text"));
            // experience row 1 is 20: level 1, shown in the settings and as a notice.
            Assert.Equal("1级", game.Text("shezhi/Content/level"));
            Assert.Equal("Lv+1！", game.Text("Canvas/tishixinxi"));
            // Scale is 1 plus growUp / 1500: at growUp 21 that is 1.014.
            Assert.Equal(1f + 21f / 1500f, big.transform.localScale.x, 4);
            Assert.False(big.m经验条.activeSelf);
            // Both the eating and the level-up sounds play while feeding.
            Assert.Contains("chidongxi", Effects());
            Assert.Contains("shengjile", Effects());
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void FeedingIsRefusedWhenFoodRunsShortAndTheTopLevelChangesTheForm()
        {
            var game = new Game().Start();
            // Holding for 200 feeds stops early: growUp ends at 154, and 66555 of the 66666 food
            // has been spent.
            Feed(game, 200);
            // The 155th feed (820) is not below the 111 left: refused with the ad offer.
            Assert.Equal(154, game.Jumao.growUp);
            Assert.Equal(111, game.Food);
            Assert.Equal("资源不足, 是否观看广告以获得 一个亿 资源？", game.Text("奖励窗口/Text"));
            Assert.Contains("feifacaozuo", Effects());
            // Confirming the offer adds 200000000 to the 111 left and shows that amount in the
            // jiangli window.
            game.Run("call jumao Main_Jumao 奖励窗口点击", "frames 2");
            Assert.Equal(200000111, game.Food);
            Assert.Equal("200000000", game.Text("Canvas/jiangli/Text"));

            // 826 more feeds take growUp from 154 to exactly 980 for 2380945; at that level the
            // button shows the full message instead of a price.
            Feed(game, 826);
            Assert.Equal(980, game.Jumao.growUp);
            Assert.Equal(200000111 - 2380945, game.Food);
            Assert.Equal("你已经很胖了, 不能再吃了", game.Text("store/jumaoshiyong/Text"));
            // The form change waits one frame after the 980th feed.
            game.Run("frames 1");
            // Level 50 is the top: the next form, growth from 0, and prices ten times higher.
            Assert.Equal(1, game.Jumao.拟态);
            Assert.Equal(0, game.Jumao.growUp);
            Assert.True(game.Active("jumao/形态1"));
            Assert.False(game.Active("jumao/shenti"));
            long before = game.Food;
            Feed(game, 1);
            // The first price of form 1 is 550, ten times the 55 of form 0.
            Assert.Equal(before - 550, game.Food);
            // After a restart the form and its 形态1 body come back.
            game.Run("restart");
            game.Start();
            Assert.Equal(1, game.Jumao.拟态);
            Assert.True(game.Active("jumao/形态1"));
            // Form 3 is the last: its top level keeps it.
            game.Jumao.拟态 = 3;
            game.Jumao.growUp = 979;
            Feed(game, 1);
            game.Run("frames 1");
            // Unlike form 0, form 3 keeps 拟态 3 and growUp 980 after the extra frame.
            Assert.Equal(new[] { 3, 980 }, new[] { game.Jumao.拟态, game.Jumao.growUp });
            Assert.True(game.Active("jumao/形态3"));
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void AscensionChargesByHoldingAndTurnsTheCatIntoAMimicOfTheChosenForm()
        {
            var game = new Game().Start();
            // The ad food comes first so the 1000000 price can be paid.
            AdFood(game);
            AscendingWhiteCat(game);
            var ui = game.Get<mUIScript>("shezhi");
            Assert.True(ui.升阶窗口);
            Assert.True(game.Active("升阶/按钮/选择人物"));
            // Choosing cat 1 before opening the foreground is what shows the confirm button;
            // without a choice the foreground stays closed, as the next test shows.
            game.Run("call shezhi mUIScript 选择猫 1", "call shezhi mUIScript 打开升阶前景");
            Assert.True(game.Active("升阶/按钮/前景/确定进化"));
            Assert.Equal("1000000", game.Text("前景/选择/数量"));
            Assert.Equal("白猫", game.Text("前景/选择/小猫"));
            Assert.Equal("伊糸儿", game.Text("前景/选择/大猫"));
            long before = game.Food;
            // 61 presses of 1/60 pass the one ring of form 1; the 62nd completes.
            game.Run("down 升阶/按钮/前景/确定进化", "frames 70", "up 升阶/按钮/前景/确定进化", "seconds 2");
            Assert.True(game.Active("卡片动画/Button"));
            Assert.Equal("大猫卡片1", game.Get<Image>("卡片动画/卡片").sprite.name);
            Main_Jumao big = game.Jumao;
            // baimaoList holds one MaoXinXi for the released white cat; its obj now carries a
            // MaoMove with 拟态 1, the chosen form.
            GameObject mimic = ((Main_Jumao.MaoXinXi)big.baimaoList.Cast<object>().Single()).obj;
            Assert.Equal(1, mimic.GetComponent<MaoMove>().拟态);
            Assert.Equal(new Vector3(1, 1, 0), big.baimao);
            Assert.Equal(1, big.maoSize);
            // Paid, never above the price (the exact sum depends on charges still in flight at completion).
            Assert.InRange(before - game.Food, 1, 1000000);
            // 进化退出 closes the window; the two seconds let it finish before the flag and the panel
            // are checked.
            game.Run("call shezhi mUIScript 进化退出", "seconds 2");
            Assert.False(ui.升阶窗口);
            Assert.False(game.Active("Canvas/升阶"));
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void AscensionRefusesWithoutFormOrFoodAndRefundsEverythingOnRelease()
        {
            var game = new Game().Start();
            // 128 feeds cost 55 + 60 + ... + 690 = 47680; with 500 for the white cat and a further
            // 2100, 16386 food is left.
            Feed(game, 128);
            AscendingWhiteCat(game);
            Assert.Equal(66666 - 47680 - 500 - 2100, game.Food);
            var ui = game.Get<mUIScript>("shezhi");
            // No form chosen: no foreground; closing within a second of opening: ignored.
            game.Run("call shezhi mUIScript 打开升阶前景", "call shezhi mUIScript 退出升阶");
            Assert.False(game.Active("Canvas/升阶/前景"));
            Assert.True(ui.升阶窗口);
            game.Run("call shezhi mUIScript 选择猫 1", "call shezhi mUIScript 打开升阶前景");
            // 16386 food is short of one press (1000000 / 60 = 16666).
            game.Run("down 升阶/按钮/前景/确定进化", "frames 1", "up 升阶/按钮/前景/确定进化", "seconds 1");
            Assert.Equal("资源不足", game.Text("Canvas/tishixinxi"));
            // The refused press leaves the food untouched and only shows 资源不足 as a notice.
            Assert.Equal(16386, game.Food);

            AdFood(game);
            long before = game.Food;
            // Thirty frames held fill ring 1 past 0.4, and twenty more keep charging, so food has
            // dropped below before.
            game.Run("down 升阶/按钮/前景/确定进化", "frames 30");
            Assert.True(Fill(game, "1") > 0.4f);
            game.Run("frames 20");
            Assert.True(before - game.Food > 0);
            // Released and given three seconds, the charge drains back: food returns to exactly
            // before, the ring to 0 and 升阶保存数量 to 0.
            game.Run("up 升阶/按钮/前景/确定进化", "seconds 3");
            Assert.Equal(before, game.Food);
            Assert.Equal(0, Fill(game, "1"));
            Assert.Equal(0, ui.升阶保存数量);

            // Charged again, released and the foreground closed: the stored food comes back in one go.
            game.Run("down 升阶/按钮/前景/确定进化", "frames 30", "up 升阶/按钮/前景/确定进化", "call shezhi mUIScript 关闭升阶前景", "seconds 3");
            Assert.Equal(before, game.Food);
            Assert.True(game.Active("升阶/按钮/选择人物"));
            Assert.False(game.Active("Canvas/升阶/前景"));
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void ClickingATimedRewardSendsAnItemToTheBigCatForFood()
        {
            var game = new Game().Start();
            Assert.True(game.Active("时限奖励/3"));
            ClearEffects();
            // A one-frame hold takes the slot: it hides at once and its item flies to the big cat,
            // paying a few frames later.
            game.Run("hold 时限奖励/3 1");
            Assert.False(game.Active("时限奖励/3"));
            game.Run("frames 5");
            // size 500 plus 500 times 总收益 (0 on day 0 at level 0).
            Assert.Equal(66666 + 500, game.Food);
            Assert.Equal("+500", game.Text("增加提示/Text"));
            Assert.Contains("chidongxi", Effects());
            // The flying 道具(Clone) is gone once it has paid.
            Assert.Null(GameObject.Find("道具(Clone)"));
            // Every 20 s the first hidden slot comes back, worth 100 at first.
            game.Run("seconds 20");
            Assert.True(game.Active("时限奖励/3"));
            Assert.Equal(100, game.Get<timeOverAward>("时限奖励/3").size);
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void TimedRewardsGrowWithTheMultiplierAndRefillTheFirstEmptySlot()
        {
            var game = new Game().Start();
            // Twenty feeds reach level 1, as in the first test.
            Feed(game, 20);
            long before = game.Food;
            // Level 1 adds 0.1 to 总收益: 500 + 50.
            game.Run("hold 时限奖励/5 1", "hold 时限奖励/2 1", "frames 5");
            // Two slots at 550 each.
            Assert.Equal(before + 1100, game.Food);
            game.Run("seconds 20");
            // Slot 2 comes back first although slot 5 was taken first: the refill goes by slot
            // order, not by the order taken.
            Assert.True(game.Active("时限奖励/2"));
            Assert.False(game.Active("时限奖励/5"));
            game.Run("seconds 20");
            Assert.True(game.Active("时限奖励/5"));
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void PopupsOpenShowTheirValuesAndClose()
        {
            var game = new Game().Start();
            // kanGuanggao alone shows the plain offer text, unlike the shortage text shown when a
            // feed is refused.
            game.Run("call jumao Main_Jumao kanGuanggao");
            Assert.Equal("是否观看广告以获得 一个亿 奖励？", game.Text("奖励窗口/Text"));
            Assert.True(game.Active("Canvas/奖励窗口关闭"));
            game.Run("call jumao Main_Jumao 奖励窗口点击", "frames 2");
            Assert.False(game.Active("Canvas/奖励窗口关闭"));
            // The reward shows both in the jiangli window and as the rising + notice.
            Assert.Equal("200000000", game.Text("Canvas/jiangli/Text"));
            Assert.Equal("+200000000", game.Text("增加提示/Text"));
            game.Run("call jumao Main_Jumao closeJiangli");
            Assert.False(game.Active("Canvas/jangliguangbi"));
            // closeJiangli hides the close backdrop and leaves the window's animator in the
            // closing state guanyuwomen1.
            Assert.Equal("guanyuwomen1", game.Get<Animator>("Canvas/jiangli").CurrentState);
            // The notice rises and fades out in 200 ticks.
            game.Run("seconds 4.1");
            Assert.False(game.Active("Canvas/增加提示"));

            Feed(game, 20);
            // At level 1 both the level bonus and the total multiplier read 0.1.
            game.Run("call jumao Main_Jumao 增益窗口打开");
            Assert.Equal("0.1", game.Text("增益窗口/橘猫等级"));
            Assert.Equal("0.1", game.Text("增益窗口/总倍数"));
            Assert.Equal("guanyuwomen", game.Get<Animator>("Canvas/增益窗口").CurrentState);
            game.Run("call jumao Main_Jumao 增益窗口关闭");
            Assert.False(game.Active("Canvas/增益窗口关闭"));

            game.Run("call shezhi mUIScript openGuanyuwomen");
            Assert.True(game.Active("Canvas/guanyuwomen"));
            Assert.True(game.Active("Canvas/guangyuwomenguanbi"));
            game.Run("call shezhi mUIScript closeGuanyuwomen");
            Assert.False(game.Active("Canvas/guangyuwomenguanbi"));

            game.Run("call shezhi mUIScript openTishiban 3");
            // openTishiban 3 picks the sprite tishipai3 for the large board.
            Assert.Equal("tishipai3", game.Get<Image>("Canvas/tishiban_da").sprite.name);
            Assert.True(game.Active("Canvas/tishiban_back"));
            game.Run("call shezhi mUIScript closeTishiban");
            Assert.False(game.Active("Canvas/tishiban_back"));
            Assert.Equal("tishiban_guanbi", game.Get<Animator>("Canvas/tishiban_da").CurrentState);
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void APopupKeepsItsCallbackWhileOpenAndClosingRunsNone()
        {
            var game = new Game().Start();
            Main_Jumao big = game.Jumao;
            string ran = "";
            // The first write opens the window with font size 36; the second, made while it is
            // open, changes neither the text nor the kept callback.
            big.tishichuangkouxieru("第一", () => ran += "1", 36);
            big.tishichuangkouxieru("第二", () => ran += "2");
            Assert.Equal("第一", game.Text("Canvas/tishichuangkou/Text"));
            Assert.Equal(36, game.Get<Text>("Canvas/tishichuangkou/Text").fontSize);
            // Clicking runs the kept callback once and closes the window.
            game.Run("call jumao Main_Jumao tishichuangkoudianji");
            Assert.Equal("1", ran);
            Assert.False(game.Active("Canvas/tishichuangkouguanbi"));
            big.tishichuangkouxieru("第三", () => ran += "3");
            // Closing instead of clicking drops the 第三 callback, so ran is still "1".
            game.Run("call jumao Main_Jumao tishichuangkouguanbi");
            Assert.Equal("1", ran);
            Assert.Equal("guanyuwomen1", game.Get<Animator>("Canvas/tishichuangkou").CurrentState);

            // The reward window closed: no ad, no reward.
            game.Run("call jumao Main_Jumao kanGuanggao", "call jumao Main_Jumao 奖励窗口关闭", "frames 5");
            // Food stays at the starting 66666.
            Assert.Equal(66666, game.Food);
            Assert.False(game.Active("Canvas/jangliguangbi"));
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void SettingsSlideOpenWithFreshValuesAndKeepTheVolume()
        {
            var game = new Game().Start();
            var ui = game.Get<mUIScript>("shezhi");
            Transform content = Session.Path("shezhi/Content").transform;
            // Opening the settings refreshes level and experience: level 0, slider 0.05, and the
            // other game still covered by its background.
            game.Run("call shezhi mUIScript openShezhi");
            Assert.True(game.Active("Canvas/shezhiback"));
            Assert.False(game.Active("Canvas/dian2"));
            Assert.Equal("0级", game.Text("shezhi/Content/level"));
            Assert.Equal(0.05f, game.Get<Slider>("shezhi/Content/level/exp").value, 4);
            Assert.True(game.Active("shezhi/Content/otherGame/background"));
            Assert.False(game.Active("shezhi/Content/otherGame/size"));
            game.Run("seconds 1");
            // After a second of sliding the content stands at y 1550 and isRun is cleared.
            Assert.Equal(1550f, content.localPosition.y, 0);
            Assert.False(ui.isRun);

            // musicValue sets one volume on the music, the effects and the cats' own audio
            // sources.
            game.Run("call shezhi mUIScript musicValue 0.3");
            Assert.Equal(0.3f, SoundManager.Instance.m_ASBGM.volume);
            Assert.Equal(0.3f, SoundManager.Instance.m_ASEffect.volume);
            Assert.Equal(0.3f, game.Get<AudioSource>("bg_map/maojiao1").volume);

            // A second openShezhi slides back: isopen 0, y 525.1, backdrop hidden, dian2 shown.
            game.Run("call shezhi mUIScript openShezhi", "seconds 1");
            Assert.Equal(0, ui.isopen);
            Assert.Equal(525.1f, content.localPosition.y, 1);
            Assert.False(game.Active("Canvas/shezhiback"));
            Assert.True(game.Active("Canvas/dian2"));

            // Level 15 (growUp 300) unlocks the other game and shows the PK plays left.
            AdFood(game);
            Feed(game, 299);
            // The store is closed with cloceStore before openShezhi, so the settings show the
            // level just reached.
            game.Run("call shezhi mUIScript cloceStore", "call shezhi mUIScript openShezhi");
            Assert.Equal("15级", game.Text("shezhi/Content/level"));
            Assert.False(game.Active("shezhi/Content/otherGame/background"));
            Assert.Equal("3", game.Text("shezhi/Content/otherGame/size"));
            // otherGameLock reports isOpen once the level is reached.
            Assert.True(game.Get<otherGameLock>("shezhi/Content/otherGame").isOpen);

            // The volume survives a restart and applies to cats made in the new session, such as
            // maojiao5.
            game.Run("restart");
            game.Start();
            Assert.Equal(0.3f, SoundManager.Instance.m_ASBGM.volume);
            Assert.Equal(0.3f, game.Get<AudioSource>("bg_map/maojiao5").volume);
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void TheStoreSlidesOutWithPricesAndItsButtonsBuy()
        {
            // After four seconds the store buttons have slid to their corners and faded fully in.
            var game = new Game(3).Start();
            game.Run("call shezhi mUIScript openStore", "seconds 4");
            Assert.Equal(new Vector3(240, -220, 0), Session.Path("store/baimao").transform.localPosition);
            Assert.Equal(new Vector3(-240, 220, 0), Session.Path("store/lanmao").transform.localPosition);
            Assert.Equal(1f, game.Get<Image>("store/baimao").color.a, 3);
            Assert.True(game.Active("store/jumaoshiyong"));
            Assert.True(game.Active("Canvas/storeBack"));
            Assert.False(game.Active("Canvas/jumaoButton"));
            // consume row 1 while fewer than two cats; three expeditions a day.
            Assert.Equal(new[] { "500", "2000", "8000", "30000", "3", "55" },
                new[] { "baimao", "heimao", "lanmao", "hongmao", "chuzheng", "jumaoshiyong" }.Select(b => game.Text("store/" + b + "/Text")));

            // Two white cats at 500 each; with two cats owned the prices move on, doubling white
            // to 1000 and black to 4000.
            game.Run("call shezhi mUIScript getBaimao", "call shezhi mUIScript getBaimao", "frames 1");
            Assert.Equal(66666 - 1000, game.Food);
            Assert.Equal("2", game.Text("maoshuliang/text"));
            Assert.Equal("1000", game.Text("store/baimao/Text"));
            Assert.Equal("4000", game.Text("store/heimao/Text"));

            // Closing slides the buttons back to the centre, fades them to 0 and brings back
            // jumaoButton.
            game.Run("call shezhi mUIScript cloceStore", "seconds 4");
            Assert.Equal(Vector3.zero, Session.Path("store/baimao").transform.localPosition);
            Assert.Equal(0f, game.Get<Image>("store/baimao").color.a);
            Assert.False(game.Active("store/jumaoshiyong"));
            Assert.False(game.Active("Canvas/storeBack"));
            Assert.True(game.Active("Canvas/jumaoButton"));
            Assert.Empty(game.Exceptions);
        }
    }
}
