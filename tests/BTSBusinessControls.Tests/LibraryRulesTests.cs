using BTSDALib;
using Xunit;

namespace BTSBusinessControls.Tests
{
    public class LibraryRulesTests
    {
        [Fact]
        public void Smoke()
        {
            Assert.True(DataFilter.IsTimeValid("10:00"));
        }
    }
}
