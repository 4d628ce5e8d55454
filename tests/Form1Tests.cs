using ECDAQ_Motion;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ECDAQ.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void EcatErrorTextCoversMotionDriverCodesAndUnknownCodes()
        {
            var form = new Form1();
            Assert.Equal("axis error", form.GetEcatErrStr(-103));
            Assert.Equal("Invalid", form.GetEcatErrStr(55));
        }
    }
}
