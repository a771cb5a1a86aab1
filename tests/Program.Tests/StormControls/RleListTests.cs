using System.Collections.Generic;
using System.Linq;
using storm.controls.planningGrid;
using Xunit;

namespace Program.Tests.StormControls
{
    /// <summary>
    /// The planning grid's run-length lists across several runs.
    /// </summary>
    public class RleListTests
    {
        private static RleList<char> List(string text)
        {
            RleList<char> list = new RleList<char>();
            foreach (char item in text)
                list.Add(item);
            return list;
        }

        private static string Text(IEnumerable<char> list)
        {
            return new string(list.ToArray());
        }

        [Fact]
        public void RemoveAcrossRunsKeepsTheRestAndJoinsEqualRuns()
        {
            RleList<char> list = List("AAAABBBBBBCCCCC");
            list.RemoveAt(2, 10);
            Assert.Equal("AACCC", Text(list));

            list = List("AABBBAA");
            list.RemoveAt(2, 3);
            Assert.Equal("AAAA", Text(list));
            Assert.True(list.IsPlain());
        }

        [Fact]
        public void IndexOfAndContainsLookOnlyAtElements()
        {
            RleList<bool> flags = new RleList<bool>();
            flags.Insert(0, true, 4);
            Assert.False(flags.Contains(false));
            Assert.Equal(-1, flags.IndexOf(false));

            RleList<string> names = new RleList<string>();
            names.Insert(0, "a", 2);
            names.Add(null);
            Assert.Equal(2, names.IndexOf(null));
            Assert.Equal(-1, names.IndexOf("b"));
        }

        [Fact]
        public void ListsOfReferencesCompareWithNulls()
        {
            RleList<string> first = new RleList<string>();
            RleList<string> second = new RleList<string>();
            foreach (RleList<string> list in new[] { first, second })
            {
                list.Insert(0, "a", 2);
                list.Insert(2, null, 3);
            }

            Assert.True(first.Equals(second));
            Assert.Equal(first.GetHashCode(), second.GetHashCode());
        }

        [Fact]
        public void SetOfCoversTheWholeList()
        {
            RleList<bool> set = List("AAAABBBBCCCC").SetOf('B');

            Assert.Equal(12, set.Count);
            Assert.Equal(new[] { 4, 5, 6, 7 }, set.IndicesOf(true));
        }

        [Fact]
        public void ConvertJoinsRunsThatBecomeEqual()
        {
            RleList<char> list = List("AABBCC");
            list.Convert(new ListRange(1, 4), item => item == 'B' ? 'C' : item);
            Assert.Equal("AACCCC", Text(list));

            list.Convert(item => 'A');
            Assert.True(list.IsPlain());
        }

        [Fact]
        public void IndicesOfStayInTheGivenRange()
        {
            RleList<char> list = List("AAAABBBBBBAA");

            Assert.Equal(new[] { 0, 1, 2 }, list.IndicesOf('A', 0, 3));
            Assert.Equal(new[] { 3, 10 }, list.IndicesOf('A', 3, 8));
        }

        [Fact]
        public void RleArrayWorksInItsOwnIndices()
        {
            RleArray<char> array = new RleArray<char>(3, 10);
            array.Fill('A');
            array.Fill('B', 5, 3);

            Assert.Equal(new[] { new ListRange(3, 2), new ListRange(8, 3) }, array.RangesOf('A'));
            Assert.Equal(new[] { 5, 6, 7 }, array.SetOf('B').IndicesOf(true));
            Assert.Equal('B', array[7]);
            Assert.False(array.IsPlain());
        }
    }
}
