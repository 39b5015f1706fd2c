/*
 * Drives the pinball match through the Game harness: Match starts the main game, enters a sent-out
 * or PK match through the loading overlay, steps through the tutorial and can switch effects off.
 * Balls get no physics here, so Ball builds a started ball from the player's prefab array with a
 * set velocity, and Collide hands two balls straight to Host.Collide. The tests then read
 * shooterSystem fields, texts and recorded sounds to check scoring, merging, overtime, settlement
 * and the food paid back to the main game after backMain.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace CatGame.Tests
{
    public class PinballTests
    {
        /// <summary>
        /// Prefix for call commands on the player's shooterSystem; the method name and its
        /// arguments are appended.
        /// </summary>
        const string Mao = "Tanqiu/mao shooterSystem ";

        /// <summary>The main game, then a match through the loading overlay (sent out, or PK), the first-match
        /// tutorial clicked through; effects off spares long runs the trails of every moving ball.</summary>
        static Game Match(bool sentOut = true, bool tutorial = true, bool effects = true)
        {
            var game = new Game().Start();
            // Five hours played: the surplus percent still follows the level (row 1: 11 + 100).
            game.GM.总游戏时间 = 5;
            // qingzishangchang starts a sent-out match and jiazaijiemian 1 false a PK one; five
            // seconds cover the overlay, which the first test sees gone after 4.2 + 1 seconds.
            game.Run(sentOut ? "call bg_map GameMain qingzishangchang" : "call bg_map GameMain jiazaijiemian 1 false", "seconds 5");
            if (tutorial)
                for (int n = 1; n <= 19; n++) game.Run("call " + Mao + "openTishi2 " + n);
            // A first 效果控制 false call turns effects off; the settings test shows a second call
            // turning them back on.
            if (!effects) game.Run("call " + Mao + "效果控制 false");
            return game;
        }
        static shooterSystem Player(Game game) { return game.Get<shooterSystem>("Tanqiu/mao"); }
        static shooterSystem Opponent(Game game) { return game.Get<shooterSystem>("Tanqiu/敌人"); }
        static SoundManager Sound(Game game) { return game.Get<SoundManager>("bg_map"); }
        static string LastEffect(Game game) { return Sound(game).m_ASEffect.OneShots.Last().name; }
        static Transform[] Balls() { return GameObject.Find("qiu").transform.Cast<Transform>().ToArray(); }
        /// <summary>A ball of the size on the table, moving at the speed (the stand-in has no physics to bring them about), started.</summary>
        static GameObject Ball(Game game, int size, float speed, bool opponent = false)
        {
            // obj holds one prefab per size, so size 1 takes obj[0].
            GameObject ball = Object.Instantiate(Player(game).obj[size - 1], Vector3.zero, new Quaternion());
            // The player's 效果 is copied so the new ball follows the current effects setting.
            ball.GetComponent<liziSystem>().效果 = Player(game).效果;
            // Parented under qiu so Balls() finds it.
            ball.transform.SetParent(GameObject.Find("qiu").transform);
            ball.GetComponent<liziSystem>().type = size - 1;
            // 对手 makes merges among these balls count for the opponent, as in the overtime PK
            // test.
            ball.GetComponent<liziSystem>().对手 = opponent;
            // Only the x speed is set; between two equal balls the faster one survives and
            // swallows the other, as the merge tests show.
            ball.GetComponent<Rigidbody2D>().velocity = new Vector2(speed, 0);
            return ball;
        }
        /// <summary>
        /// The contact point is zero; the collision handling runs at once, without physics.
        /// </summary>
        static void Collide(GameObject a, GameObject b) { Host.Collide(a, b, Vector2.zero); }

        [Fact]
        public void TheLoadingOverlayTakesASentOutMatchInAndBringsItsRewardBackToTheMainGame()
        {
            var game = new Game().Start();
            // One frame in, the overlay is up, the main scene and start screen are hidden and the
            // loading music plays.
            game.Run("call bg_map GameMain qingzishangchang", "frames 1");
            Assert.True(game.Active("jiazai(Clone)"));
            Assert.False(game.Active("Main_t/Main"));
            Assert.False(game.Active("Main Camera/start"));
            Assert.Equal("jiazai", Sound(game).m_ASBGM.clip.name);
            Assert.Equal("jiazaijinru", LastEffect(game));

            // After 4.2 s the sent-out match has begun: gameType 1, target 1100, 200 points to
            // spend and 180 seconds.
            game.Run("seconds 4.2");
            Assert.True(game.Active("Tanqiu_t/Tanqiu"));
            Assert.Equal(1, Player(game).gameType);
            Assert.Equal("1100", game.Text("Tanqiu/Canvas/mubiao"));
            Assert.Equal("200", game.Text("fenshu"));
            Assert.Equal(180f, Player(game).gameTime);
            Assert.Equal("tanqiubeijing", Sound(game).m_ASBGM.clip.name);
            Assert.Equal("jiazaiwancheng", LastEffect(game));
            game.Run("seconds 1");
            Assert.Null(GameObject.Find("jiazai(Clone)"));

            for (int n = 1; n <= 19; n++) game.Run("call " + Mao + "openTishi2 " + n);
            // The tutorial held the clock, so 181.1 s after it the round has ended below target.
            game.Run("seconds 181.1");
            Assert.True(game.Active("jiesuan/mianban/shibai"));
            // A loss counts the shortfall at 60 %: 1100 - (1100 - 200) × 0.6, below the target.
            Assert.Equal("560", game.Text("jiesuanshuliang/jiesuanfenshu"));

            // backMain hides the match at once; after the overlay's five seconds the main game is
            // back with the settled 560 added to food, which a restart keeps.
            game.Run("call " + Mao + "backMain", "frames 1");
            Assert.False(game.Active("Tanqiu_t/Tanqiu"));
            game.Run("seconds 5");
            Assert.Null(GameObject.Find("jiazai(Clone)"));
            Assert.True(game.Active("Main") && game.Active("start"));
            Assert.Equal(66666 + 560, game.Food);
            Assert.Equal("cirmusic", Sound(game).m_ASBGM.clip.name);
            Assert.Empty(game.Exceptions);
            game.Run("restart");
            game.Start();
            Assert.Equal(66666 + 560, game.Food);
        }

        [Fact]
        public void AnAimedShotMergesBallsForPointsAndTheTargetStartsAnOvertimeWonWithTheSurplusReward()
        {
            var game = Match();
            shooterSystem mao = Player(game);
            // Ten D presses move the aim slider to 0.6 and the aim line to 342°, 18° to the right,
            // matching the shot's velocity: speed 2 along (sin 18°, cos 18°).
            game.Run("key D 10");
            Assert.Equal(0.6f, game.Get<Slider>("Tanqiu/Canvas/huadong").value, 4);
            Assert.Equal(342f, game.Get<Transform>("Tanqiu/mao/xian").localEulerAngles.z, 1);

            Transform first = Balls()[0];
            game.Run("down Tanqiu/Canvas/shoot", "frames 1", "up Tanqiu/Canvas/shoot", "frames 1");
            Transform shot = Balls().Last();
            Assert.Equal("qiu1(Clone)", shot.name);
            Vector2 v = shot.GetComponent<Rigidbody2D>().velocity;
            Assert.Equal(2 * (float)System.Math.Sin(System.Math.PI / 10), v.x, 3);
            Assert.Equal(2 * (float)System.Math.Cos(System.Math.PI / 10), v.y, 3);
            // Each shot costs 50: 200 becomes 150.
            Assert.Equal("150", game.Text("fenshu"));
            Assert.Equal("fashe", LastEffect(game));
            Assert.Equal(0.015f, game.Get<Image>("fenshu/paodan1").fillAmount, 4);

            int qiu2 = Balls().Count(b => b.name == "qiu2(Clone)");
            // #1 and the count pick the first and last ball named qiu1(Clone), the last being the
            // shot; the pair merges into one more qiu2 for 50 points.
            game.Run("collide qiu/qiu1(Clone)#1 qiu/qiu1(Clone)#" + Balls().Count(b => b.name == "qiu1(Clone)"), "frames 1");
            Assert.Equal(200, mao.fenshu);
            Assert.Equal(qiu2 + 1, Balls().Count(b => b.name == "qiu2(Clone)"));
            Assert.True(first == null && shot == null);

            // Slow meets fast first, so fast survives and, now swallowing (tunshi), also takes
            // prey1 and the smaller prey2, adding 850 for 1050, still short of 1100.
            GameObject slow = Ball(game, 5, 1), fast = Ball(game, 5, 2), prey1 = Ball(game, 5, 0), prey2 = Ball(game, 4, 0);
            game.Run("frames 1");
            Collide(slow, fast);
            Collide(fast, prey1);
            Collide(fast, prey2);
            game.Run("frames 1");
            Assert.True(slow == null && prey1 == null && prey2 == null);
            Assert.True(fast.GetComponent<liziSystem>().tunshi);
            Assert.Equal(1050, mao.fenshu);
            Assert.False(mao.chaoshi);

            // The size-2 prey pushes the score past 1100: overtime (chaoshi) starts with 15
            // seconds and the bell sound lingdang.
            GameObject prey3 = Ball(game, 2, 0);
            game.Run("frames 1");
            Collide(fast, prey3);
            game.Run("frames 1");
            Assert.True(mao.chaoshi);
            Assert.Equal(15f, mao.gameTime);
            Assert.Equal("lingdang", LastEffect(game));
            int before = Balls().Length;
            // Within twelve frames the swollen ball bursts into between 9 and 17 new balls.
            game.Run("frames 12");
            Assert.True(fast == null);
            Assert.InRange(Balls().Length - before, 9, 17);

            // When overtime ends the match is won: the surplus shown is 50, and 1100 + 50 × 111 %
            // = 1155.5 is settled as 1155.
            game.Run("seconds 15");
            Assert.True(game.Active("jiesuan/mianban/chenggong"));
            Assert.Equal(new[] { "50", "111", "1100", "1155" },
                new[] { "zongfen", "baifenbi", "shuliang", "jiesuanfenshu" }.Select(t => game.Text("jiesuanshuliang/" + t)));
            Assert.Contains("shengli", Sound(game).m_ASEffect.OneShots.Select(c => c.name));
            Assert.Equal(2, game.GM.gameSize);
            game.Run("call " + Mao + "backMain", "seconds 5");
            Assert.Equal(66666 + 1155, game.Food);
            Assert.Empty(game.Exceptions);
        }
    
        [Fact]
        public void APkMatchPitsTheShootingOpponentAgainstTwiceTheTargetAndDoublesPointsFromItsBalls()
        {
            var game = Match(sentOut: false, effects: false);
            shooterSystem mao = Player(game), enemy = Opponent(game);
            Assert.True(game.Active("Tanqiu/敌人") && game.Active("Tanqiu/Canvas/mubiao2"));
            // A PK doubles the target to 2200 for both sides, starts the player at 500 and lasts
            // 60 seconds.
            Assert.Equal(new[] { 2, 2200, 2200, 500 }, new[] { mao.gameType, mao.mbfenshu, enemy.mbfenshu, mao.fenshu });
            Assert.Equal(60f, mao.gameTime);
            Assert.Equal("tanqiubeijing2", Sound(game).m_ASBGM.clip.name);
            game.Run("seconds 1");
            // The opponent's score is its 500 less 50 for each of its balls showing child 2.
            Transform[] theirs = Balls().Where(b => b.GetComponent<liziSystem>().对手 && b.Find("2").gameObject.activeSelf).ToArray();
            Assert.NotEmpty(theirs);
            Assert.Equal(500 - 50 * theirs.Length, enemy.fenshu);
            Assert.Equal(enemy.fenshu.ToString(), game.Text("Tanqiu/Canvas/mubiao2"));

            // Hitting an opponent's ball gives the player 100, twice the usual 50.
            Collide(Balls()[0].gameObject, theirs[0].gameObject);
            game.Run("frames 1");
            Assert.Equal(600, mao.fenshu);

            game.Run("seconds 60");
            Assert.True(game.Active("jiesuan/mianban/shibai"));
            // 2200 - (2200 - 600) × 0.6
            Assert.Equal("1240", game.Text("jiesuanshuliang/jiesuanfenshu"));
            Assert.False(game.Active("Tanqiu/敌人") || game.Active("Tanqiu/Canvas/mubiao2"));
            Assert.Equal(1, game.GM.gameSize);
            Assert.Equal(0, game.GM.curCZsize);
            game.Run("call " + Mao + "backMain", "seconds 5");
            Assert.Equal(66666 + 1240, game.Food);
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void TheOpponentReachingTheTargetPutsThePlayerIntoOvertimeThatTheHigherScoreWins()
        {
            var game = Match(sentOut: false, effects: false);
            shooterSystem mao = Player(game), enemy = Opponent(game);
            // One slow-fast pair of size 5 per side and eleven size-5 prey.
            GameObject[] theirs = { Ball(game, 5, 1, true), Ball(game, 5, 2, true) }, ours = { Ball(game, 5, 1), Ball(game, 5, 2) };
            GameObject[] prey = Enumerable.Range(0, 11).Select(i => Ball(game, 5, 0)).ToArray();
            game.Run("frames 1");
            Collide(theirs[0], theirs[1]);
            // The opponent's survivor swallows five prey and reaches its target, which puts the
            // player into overtime; a second later the clock shows 14.
            for (int i = 0; i < 5; i++) Collide(theirs[1], prey[i]);
            game.Run("seconds 1");
            Assert.True(mao.chaoshi);
            Assert.Equal("14", game.Text("time"));

            // The player's survivor swallows the other six prey for 3500, above the opponent's
            // score.
            Collide(ours[0], ours[1]);
            for (int i = 5; i < 11; i++) Collide(ours[1], prey[i]);
            Assert.Equal(3500, mao.fenshu);
            Assert.True(enemy.fenshu < 3500);
            // When overtime ends the higher score wins.
            game.Run("seconds 14.1");
            Assert.True(game.Active("jiesuan/mianban/chenggong"));
            // 2200 + (3500 - 2200) × (111 + 50) %
            Assert.Equal("4293", game.Text("jiesuanshuliang/jiesuanfenshu"));
        }

        [Fact]
        public void ShotsNeedALoadedSlotFiftyPointsAndTwoSecondsLeft()
        {
            var game = Match(effects: false);
            int balls = Balls().Length;
            // Holding the button for sixty frames fires three shots, spending 150 of the 200.
            game.Run("down Tanqiu/Canvas/shoot", "frames 60", "up Tanqiu/Canvas/shoot");
            Assert.Equal(balls + 3, Balls().Length);
            Assert.Equal("50", game.Text("fenshu"));
            // A second later Z fires a fourth and leaves 0; with 0 points the next Z fires
            // nothing.
            game.Run("seconds 1", "key Z 1");
            Assert.Equal(balls + 4, Balls().Length);
            Assert.Equal("0", game.Text("fenshu"));
            game.Run("seconds 1.5", "key Z 1");
            Assert.Equal(balls + 4, Balls().Length);

            // Near the end of the 180 s round a Z press shows the clock on the shoot button
            // instead of firing.
            game.Run("seconds 176");
            Assert.False(game.Active("Tanqiu/Canvas/shoot/clock"));
            game.Run("key Z 1");
            Assert.True(game.Active("Tanqiu/Canvas/shoot/clock"));
        }

        [Fact]
        public void BallsOfDifferentSizesOnlyBounceWithARippleAndASwellingBallLosesItsColliderBeforeItBursts()
        {
            var game = Match();
            // Sizes 1 and 2 only bounce: both stay, the score stays 200, a kuosan ripple appears
            // and pengzhuang plays.
            GameObject small = Ball(game, 1, 0), big = Ball(game, 2, 1);
            game.Run("frames 1");
            Collide(small, big);
            game.Run("frames 1");
            Assert.True(small != null && big != null);
            Assert.Equal(200, Player(game).fenshu);
            Assert.NotNull(GameObject.Find("kuosan(Clone)"));
            Assert.Equal("pengzhuang", LastEffect(game));

            GameObject slow = Ball(game, 5, 1), fast = Ball(game, 5, 2);
            game.Run("frames 1");
            // Equal size-5 balls merge into fast, which swells: its collider goes on the tenth
            // frame and the ball itself on the thirteenth, leaving a baozha.
            Collide(slow, fast);
            game.Run("frames 9");
            Assert.NotNull(fast.GetComponent<CircleCollider2D>());
            game.Run("frames 1");
            Assert.Null(fast.GetComponent<CircleCollider2D>());
            game.Run("frames 2");
            Assert.True(fast != null);
            game.Run("frames 1");
            Assert.True(fast == null);
            Assert.NotNull(GameObject.Find("baozha(Clone)"));
        }
    
        [Fact]
        public void TheMatchSettingsOpenAndCloseSwitchEffectsTurnTheScreenAndPlayTheBallCards()
        {
            var game = Match();
            // openShezhi plays the panel animation, shows the backdrop and plays zhanting.
            game.Run("call " + Mao + "openShezhi");
            Assert.Equal("shezhimianbanAnima", game.Get<Animator>("Tanqiu/Canvas/shezhi").CurrentState);
            Assert.True(game.Active("Tanqiu/Canvas/shezhiback"));
            Assert.Equal("zhanting", LastEffect(game));

            // With effects off a new Z shot still draws its trail but carries 效果 false, as does
            // the opponent, and the label reads 关; a second 效果控制 false turns effects back on (开).
            game.Run("call " + Mao + "效果控制 false", "key Z 1");
            Assert.Equal("关", game.Text("Tanqiu/Canvas/shezhi/效果/Text"));
            Assert.False(Opponent(game).效果);
            Transform shot = Balls().Last();
            Assert.False(shot.GetComponent<liziSystem>().效果);
            Assert.True(shot.GetComponent<TrailRenderer>().enabled);
            game.Run("call " + Mao + "效果控制 false");
            Assert.Equal("开", game.Text("Tanqiu/Canvas/shezhi/效果/Text"));
            Assert.True(Player(game).效果 && Opponent(game).效果);

            Transform mao = game.Get<Transform>("Tanqiu/mao");
            // hengping twice gives the same landscape pose, the player at (-2, 1.4) turned 90°;
            // shuping twice restores (0, -1.6) at 180°.
            game.Run("call " + Mao + "hengping", "call " + Mao + "hengping");
            Assert.Equal(new[] { -2f, 1.4f, 90f }, new[] { mao.localPosition.x, mao.localPosition.y, Mathf.Round(mao.localEulerAngles.z) });
            Assert.Equal("genghuan2", game.Get<Animator>("Tanqiu/Canvas").CurrentState);
            game.Run("call " + Mao + "shuping", "call " + Mao + "shuping");
            Assert.Equal(new[] { 0f, -1.6f, 180f }, new[] { mao.localPosition.x, mao.localPosition.y, Mathf.Round(mao.localEulerAngles.z) });
            Assert.Equal("genghuan1", game.Get<Animator>("Tanqiu/Canvas").CurrentState);

            // Clicking ball card 4 enables its animator in state maoxianqiu 3 and plays click.
            game.Run("call Tanqiu/Canvas/shezhi/maoxianqiu/4 qiuButton OnPointerClick");
            Animator card = game.Get<Animator>("Tanqiu/Canvas/shezhi/maoxianqiu/4");
            Assert.True(card.enabled);
            Assert.Equal("maoxianqiu 3", card.CurrentState);
            Assert.Equal("click", LastEffect(game));

            // closeShezhi plays shezhimianbandaobo and hides the backdrop.
            game.Run("call " + Mao + "closeShezhi");
            Assert.Equal("shezhimianbandaobo", game.Get<Animator>("Tanqiu/Canvas/shezhi").CurrentState);
            Assert.False(game.Active("Tanqiu/Canvas/shezhiback"));
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void TheMatchVolumeSliderStartsAtTheGameVolumeAndSetsMusicAndEffects()
        {
            var game = new Game().Start();
            // The volume set in the main game before the match carries into the match slider.
            game.Run("call shezhi mUIScript musicValue 0.4", "call bg_map GameMain qingzishangchang", "seconds 5");
            Slider volume = game.Get<Slider>("Tanqiu/Canvas/shezhi/yinyue");
            Assert.Equal(0.4f, volume.value, 4);
            volume.value = 0.7f;
            // yinlianggaibian reads the slider and applies it to both music and effects.
            game.Run("call " + Mao + "yinlianggaibian");
            Assert.Equal(new[] { 0.7f, 0.7f }, new[] { Sound(game).m_ASBGM.volume, Sound(game).m_ASEffect.volume });
        }

        [Fact]
        public void TheFirstMatchTutorialHoldsTheRoundUntilItsLastPanelAndShowsOnlyOnce()
        {
            var game = Match(tutorial: false, effects: false);
            // Without the click-through the first panel and its backing image stay up and the
            // round clock does not run: no settlement after 182 s.
            Assert.True(game.Active("Tanqiu/tishi/1") && game.Active("Tanqiu/tishi/Image"));
            game.Run("seconds 182");
            Assert.False(Player(game).isJiesuan);
            for (int n = 1; n <= 18; n++)
            {
                game.Run("call " + Mao + "openTishi2 " + n);
                Assert.False(game.Active("Tanqiu/tishi/" + n));
                Assert.True(game.Active("Tanqiu/tishi/" + (n + 1)));
                // The match settings backdrop shows only while panels 11 and 12 are up.
                Assert.Equal(n >= 10 && n < 12, game.Active("Tanqiu/Canvas/shezhiback"));
            }
            game.Run("call " + Mao + "openTishi2 19");
            Assert.False(game.Active("Tanqiu/tishi/19") || game.Active("Tanqiu/tishi/Image"));
            // Closing the last panel plays jiazaiwancheng among the last two sounds.
            Assert.Contains("jiazaiwancheng", Sound(game).m_ASEffect.OneShots.Skip(Sound(game).m_ASEffect.OneShots.Count - 2).Select(c => c.name));
            // The 180 s now run from the tutorial's end: settlement comes between 180 and 181.1 s.
            game.Run("seconds 180");
            Assert.False(Player(game).isJiesuan);
            game.Run("seconds 1.1");
            Assert.True(Player(game).isJiesuan);

            // After a restart a new match opens without the tutorial.
            game.Run("call " + Mao + "backMain", "seconds 5", "restart");
            game.Start().Run("call bg_map GameMain qingzishangchang", "seconds 5");
            Assert.True(game.Active("Tanqiu"));
            Assert.False(game.Active("Tanqiu/tishi/1"));
        }
    }
}
