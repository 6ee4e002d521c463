/*
 * A new WCIndex is expected to report exactly one zhuyin index.
 */
using Xunit;

namespace MiriVio.Tests
{
    public class IndexTests
    {
        [Fact]
        public void IndexCountIsOne()
        {
            Assert.Equal(1u, new WCIndex().GetIndexCount(INDEX_TYPE.IT_ZHUYIN));
        }
    }
}
