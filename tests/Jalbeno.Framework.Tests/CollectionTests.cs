/*
 * Tests two lists and an extension: Collections.SortedList<T> keeps its items sorted through Add
 * and the indexer and refuses Insert, the unqualified SortedList<T> keeps insertion order, and
 * AddRange appends to any ICollection<T>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Jalbeno.Framework.Extensions;
using Xunit;

namespace Jalbeno.Framework.Tests
{
    public class CollectionTests
    {
        [Fact]
        public void SortedList_KeepsOrder()
        {
            var list = new Collections.SortedList<int>(new[] { 5, 1, 3 });
            list.Add(4);
            // Trace: {5,1,3} sorts to {1,3,5}, Add(4) gives {1,3,4,5}, setting index 0 to 9
            // replaces 1 and re-sorts to {3,4,5,9}, and Remove(3) leaves {4,5,9}.
            list[0] = 9; // wird neu einsortiert
            Assert.True(list.Remove(3));

            Assert.Equal(new[] { 4, 5, 9 }, list);
            Assert.Equal(1, list.IndexOf(5));
            Assert.Equal(-1, list.IndexOf(2));
            Assert.Throws<NotImplementedException>(() => list.Insert(0, 1));
        }

        [Theory]
        [InlineData(0, 0)]
        [InlineData(4, 2)]
        [InlineData(9, 3)]
        public void SortedList_IListAddReturnsInsertIndex(int item, int index)
        {
            IList list = new Collections.SortedList<int>(new[] { 1, 3, 5 });

            // The non-generic IList.Add returns the sorted position, not the end: 4 added to
            // {1,3,5} lands at index 2, and CopyTo with offset 1 moves it to slot 3.
            Assert.Equal(index, list.Add(item));
            Assert.Equal(item, list[index]);
            Assert.Equal(index, list.IndexOf(item));
            var copy = new object[5];
            list.CopyTo(copy, 1);
            Assert.Equal(item, copy[index + 1]);
        }

        [Fact]
        public void PlainSortedList_KeepsInsertionOrder()
        {
            IList<string> list = new SortedList<string>();
            list.Add("b");
            list.Add("a");
            list.Insert(0, "c");

            // Here IList.Add appends, so "d" after three items returns index 3; the non-generic
            // indexer refuses an int for a string list with ArgumentException.
            Assert.Equal(3, ((IList)list).Add("d"));
            Assert.Equal(new[] { "c", "b", "a", "d" }, list);
            Assert.Throws<ArgumentException>(() => ((IList)list)[0] = 1);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AddRange_AppendsToAnyCollection(bool plainList)
        {
            ICollection<int> target = plainList ? new List<int> { 1 } : (ICollection<int>)new Collection<int> { 1 };
            target.AddRange(new[] { 2, 3 });

            Assert.Equal(new[] { 1, 2, 3 }, target);
            // A null source throws ArgumentNullException instead of adding nothing.
            Assert.Throws<ArgumentNullException>(() => target.AddRange(null));
        }
    }
}
