using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CatGame.Tests
{
    public class GameTests
    {
        [Fact]
        public void Builds()
        {
            var output = new StringWriter();
            var session = new Session(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), output);
            session.Run("print \"Main Camera\"");
            Assert.Contains("active", output.ToString());
        }
    }
}
