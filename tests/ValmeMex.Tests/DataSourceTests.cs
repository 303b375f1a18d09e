/*
 * Checks the three sample sale collections together: twelve entries each, 36 in all, and each
 * tooltip starts with its month, its sale and the word unit.
 */
using System.Linq;
using SamplesBrowser.Resources.DataSources;
using Xunit;

namespace ValmeMex.Tests
{
    public class DataSourceTests
    {
        [Fact]
        public void SaleCollections_HoldTwelveMonthsWhoseToolTipsNameTheirSale()
        {
            var all = new ProductXSaleCollection().Concat(new ProductYSaleCollection()).Concat(new ProductZSaleCollection()).ToList();
            Assert.Equal(36, all.Count);
            Assert.All(all, v => Assert.StartsWith(v.Month + ", " + v.Sale + " unit", v.ToolTip));
        }
    }
}
