using System.Linq;
using SamplesBrowser.Resources.DataSources;
using Xunit;

namespace ValmeMex.Tests
{
    public class DataSourceTests
    {
        [Fact]
        public void StockDataCollection_PutsEachPriceInItsProperty()
        {
            var stock = new StockDataCollection();
            Assert.Equal(40, stock.Count);
            StockData first = stock[0];
            Assert.Equal("3 Nov", first.Day);
            Assert.Equal(11.1, first.Open);
            Assert.Equal(10.5, first.High);
            Assert.Equal(10.0, first.Low);
            Assert.Equal(11.0, first.Close);
            Assert.Equal("26 Dec", stock[39].Day);
            Assert.Equal(10.0, stock[39].Open);
            Assert.Equal(9.5, stock[39].High);
        }

        [Fact]
        public void SaleCollections_HoldTwelveMonthsWhoseToolTipsNameTheirSale()
        {
            var all = new ProductXSaleCollection().Concat(new ProductYSaleCollection()).Concat(new ProductZSaleCollection()).ToList();
            Assert.Equal(36, all.Count);
            Assert.All(all, v => Assert.StartsWith(v.Month + ", " + v.Sale + " unit", v.ToolTip));
        }
    }
}
