/*
 * Drives one scripted Game harness through the start screen and checks the scene after each step.
 * Each Run advances the same game by frames, seconds or method calls, and time adds up, so the
 * order of Run calls decides what state each assertion sees. The first test follows the start
 * screen from launch to the game. The second checks the cooldown on the art toggle.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace CatGame.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheLaunchLoadsThenPlaysMusicAndTheStartButtonLoadsTheGameFadesAndTearsTheScreenDown()
        {
            // Until time passes, the loading animation's first state is showing and the music is
            // silent at volume 0.
            var game = new Game();
            game.Run("frames 1");
            AudioSource music = game.Get<AudioSource>("start");
            Assert.Equal("加载界面1", game.Get<Animator>("start/Canvass/加载动画").CurrentState);
            Assert.Equal("加载插图6", game.Get<Image>("start/Canvass/加载动画/Image").sprite.name);
            Assert.False(game.Active("start/Canvass/加载动画/其他"));
            Assert.Equal(0f, music.volume);
            Assert.False(music.isPlaying);

            // 3.6 seconds after the first frame, the loading animation has left its first state
            // and the music plays at volume 1.
            game.Run("seconds 3.6");
            Assert.True(music.isPlaying);
            Assert.Equal(1f, music.volume);
            Assert.Equal("人物落地", game.Get<Animator>("start/插图").CurrentState);
            Assert.Equal("加载界面", game.Get<Animator>("start/Canvass/加载动画").CurrentState);

            // The call disables both buttons and activates Main_t and Tanqiu_t at once.
            game.Run("call start startGame startGames");
            Assert.True(game.Get<AudioSource>("start/Canvass/开始").isPlaying);
            Assert.False(game.Get<Button>("start/Canvass/开始").enabled);
            Assert.False(game.Get<Button>("start/Canvass/动态").enabled);
            Assert.True(game.Active("Main_t") && game.Active("Tanqiu_t"));
            Assert.Equal("biaotichuxian1", game.Get<Animator>("start/Canvass/biaoti").CurrentState);
            // The loading text, the muted volumes and the jiazai one-shot are only checked after
            // one more frame.
            game.Run("frames 1");
            SoundManager sound = game.Get<SoundManager>("bg_map");
            Assert.Null(GameObject.Find("newlizi2"));
            Assert.Equal("加载界面2", game.Get<Animator>("start/Canvass/加载动画").CurrentState);
            Assert.NotEmpty(game.Text("start/Canvass/加载动画/其他/Text"));
            Assert.Equal(new[] { 0f, 0f, 0f }, new[] { sound.m_ASBGM.volume, sound.m_ASEffect.volume, game.Get<AudioSource>("bg_map/maojiao1").volume });
            Assert.Equal("jiazai", sound.m_ASEffect.OneShots.Last().name);
            // The alpha is compared to 4 decimal places, just after the fade started.
            Assert.Equal(0.985f, game.Get<Image>("start/Canvass/zhuyao/beijing").color.a, 4);

            // 1.5 seconds after the press, every listed graphic and the start image have faded to
            // zero alpha.
            game.Run("seconds 1.5");
            Assert.True(game.Active("start/Canvass/zhuyao"));
            foreach (string part in new[] { "Canvass/zhuyao/beijing", "Canvass/开始", "Canvass/开始/chibang1", "Canvass/开始/chibang2", "Canvass/开始/zi" })
                Assert.True(game.Get<Graphic>("start/" + part).color.a <= 0, part);
            Assert.True(game.Get<SpriteRenderer>("start/startimage").color.a <= 0);

            // 3.6 seconds after the press, all three volumes are back at 1, the listed
            // start-screen parts are inactive and the music is silent again.
            game.Run("seconds 2.1");
            Assert.Equal(new[] { 1f, 1f, 1f }, new[] { sound.m_ASBGM.volume, sound.m_ASEffect.volume, game.Get<AudioSource>("bg_map/maojiao1").volume });
            foreach (string part in new[] { "Canvass/开始", "Canvass/动态", "Canvass/加载动画", "Canvass/biaoti", "插图", "Canvass/其他", "Canvass/zhuyao" })
                Assert.False(game.Active("start/" + part), part);
            Assert.Equal(0f, music.volume);
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void TheArtToggleWorksOnlyFiveSecondsAfterTheLastSwitch()
        {
            var game = new Game();
            // The toggle is ignored at 4 seconds after launch, so the cooldown counts from the
            // start as well.
            game.Run("seconds 4", "call start startGame 关闭或开启动态");
            Assert.True(game.Active("start/插图"));
            game.Run("seconds 1.1", "call start startGame 关闭或开启动态");
            Assert.False(game.Active("start/插图"));
            Assert.True(game.Active("start/静态插图"));
            // 4.9 seconds after the switch is too soon. 0.2 seconds later, 5.1 seconds have passed
            // since the switch and the toggle works again.
            game.Run("seconds 4.9", "call start startGame 关闭或开启动态");
            Assert.True(game.Active("start/静态插图"));
            game.Run("seconds 0.2", "call start startGame 关闭或开启动态");
            Assert.True(game.Active("start/插图"));
            Assert.False(game.Active("start/静态插图"));

            // The static art chosen, the start button's teardown closes it too.
            game.Run("seconds 5.1", "call start startGame 关闭或开启动态", "call start startGame startGames", "seconds 4");
            Assert.False(game.Active("start/静态插图"));
        }
    }
}
