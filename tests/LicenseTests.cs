using Xunit;

namespace WELRENEX.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void AppStarts()
        {
            var mf = TestApp.MF1;
            Assert.NotNull(mf.MW);
            int n = TestApp.UI(() => mf.CND1._Nodes.Count);
            Assert.Equal(0, n);
        }
    }
}
