using System.Windows.Forms;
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
            string text = TestApp.Message(() => MessageBox.Show("Please enter a valid distance."));
            Assert.Contains("Please enter a valid distance.", text);
            Assert.Null(TestApp.Message(() => { }));
        }
    }
}
