using Xunit;

namespace CatGame.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheStartButtonOpensTheMainGameWithTheFirstRunGift()
        {
            var game = new Game().Start();
            Assert.True(game.Active("Main"));
            Assert.Equal("66666", game.Text("ziyuanshuliang/text"));
        }
    }
}
