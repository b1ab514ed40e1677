/*
 * Checks Converter.StringToListOfInt: a comma list with spaces gives its numbers in first-seen
 * order without repeats, and malformed or out-of-range input gives null.
 */
using System.Collections.Generic;
using Xunit;

namespace GraphOfSystemDependencies.Tests
{
    public class ConverterTests
    {
        [Fact]
        public void NumbersWithCommasAndSpacesGiveEachNumberOnce()
        {
            Assert.Equal(new List<int> { 3, 1 }, Converter.StringToListOfInt("3, 1,3"));
        }

        [Fact]
        public void OtherCharactersEmptyItemsAndTooLargeNumbersGiveNull()
        {
            Assert.Null(Converter.StringToListOfInt("1;2"));
            Assert.Null(Converter.StringToListOfInt(""));
            Assert.Null(Converter.StringToListOfInt("1,,2"));
            // 2147483648 is one more than int.MaxValue, so it cannot become an int.
            Assert.Null(Converter.StringToListOfInt("2147483648"));
        }
    }
}
