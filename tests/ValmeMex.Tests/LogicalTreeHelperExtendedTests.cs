/*
 * Checks that Merge flattens its arguments into one enumeration and gives null when there is
 * nothing to walk.
 */
using System.Collections;
using System.Collections.Generic;
using ValmeMex.Windows;
using Xunit;

namespace ValmeMex.Tests
{
    public class LogicalTreeHelperExtendedTests
    {
        static List<object> Walk(IEnumerator e)
        {
            var items = new List<object>();
            while (e.MoveNext())
            {
                items.Add(e.Current);
            }
            return items;
        }

        [Fact]
        public void Merge_FlattensCollectionsAndRewoundEnumeratorsAroundSingleItems()
        {
            IEnumerator walked = new ArrayList { "b", "c" }.GetEnumerator();
            // Advanced past b on purpose: b still appears in the result, so Merge starts the
            // enumerator over, while the null argument is dropped.
            walked.MoveNext();
            Assert.Equal(new object[] { "a", 1, 2, "b", "c", "d" },
                Walk(LogicalTreeHelperExtended.Merge("a", new[] { 1, 2 }, null, walked, "d")));
        }

        [Fact]
        public void Merge_GivesNullForNothingToEnumerate()
        {
            Assert.Null(LogicalTreeHelperExtended.Merge());
            Assert.Null(LogicalTreeHelperExtended.Merge(null, new object[0]));
        }
    }
}
