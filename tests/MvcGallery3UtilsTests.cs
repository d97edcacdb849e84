/*
 * Tests the MvcGallery3.Utils extension methods: rolling a date forward with Next, converting text
 * to int, joining with commas, listing enum items and their descriptions, and swapping the path of
 * a request URL. The two nested enums give one [Flags] type and one plain type, and each has one
 * member with a Description attribute.
 */
using System;
using System.ComponentModel;
using System.Linq;
using MvcGallery3.Utils;
using Xunit;

namespace Tests
{
    public class MvcGallery3UtilsTests
    {
        [Flags]
        public enum Sides { [Description("Left side")] Left = 1, Right = 2, Top = 4 }

        public enum Color { [Description("Bright red")] Red, Green }

        [Fact]
        public void NextRollsToNextYearOnceThePassed()
        {
            // Next(month, day) gives that month and day in the same year unless the date is
            // already past, in which case the year rolls on. Month 2 day 1 lies before month 3 day
            // 10, so it moves to the next year. A target equal to the start date is returned
            // unchanged.
            Assert.Equal(new DateTime(2027, 2, 1), new DateTime(2026, 3, 10).Next(2, 1));
            Assert.Equal(new DateTime(2026, 5, 1), new DateTime(2026, 3, 10).Next(5, 1));
            Assert.Equal(new DateTime(2026, 3, 10), new DateTime(2026, 3, 10).Next(3, 10));
        }

        [Fact]
        public void ToIntFallsBackOnBadText()
        {
            Assert.Equal(42, "42".ToInt());
            // Text that cannot be parsed gives int.MinValue by default, and null falls back to the
            // default passed in.
            Assert.Equal(int.MinValue, "forty".ToInt());
            Assert.Equal(7, ((string)null).ToInt(7));
        }

        [Fact]
        public void AsCommaSeparatedJoinsWithCommaAndSpace()
        {
            Assert.Equal("a, b", new[] { "a", "b" }.AsCommaSeparated());
            // An empty array joins to an empty string.
            Assert.Equal(string.Empty, new string[0].AsCommaSeparated());
        }

        [Fact]
        public void GetItemsSplitsFlagsAndListsAPlainEnumWhole()
        {
            // With flags support, the combined value splits into its set members in declaration
            // order. Each member shows its description where one exists and its name otherwise.
            var flags = (Sides.Left | Sides.Top).GetItems<Sides>();
            Assert.Equal(new[] { "Left side", "Top" }, flags.Select(i => i.Description));
            Assert.Equal(new[] { Sides.Left, Sides.Top }, flags.Select(i => i.Value).ToArray());

            var plain = Color.Green.GetItems<Color>();
            // For a plain enum, every member is listed, whichever value GetItems is called on.
            Assert.Equal(new[] { "Bright red", "Green" }, plain.Select(i => i.Description));

            // With supportFlags false, all three members are listed even though only two are set.
            Assert.Equal(3, (Sides.Left | Sides.Top).GetItems<Sides>(supportFlags: false).Count);
        }

        [Fact]
        public void GetDescriptionFallsBackOnTheName()
        {
            Assert.Equal("Bright red", Color.Red.GetDescription());
            Assert.Equal("Green", Color.Green.GetDescription());
        }

        [Fact]
        public void ReplacePathKeepsSchemeAndAuthority()
        {
            var request = new FakeRequest("http://example.org:8080/a/b?x=1");
            // Scheme, host and port stay the same, while both the path and the query are replaced.
            Assert.Equal("http://example.org:8080/c/d", request.ReplacePath("/c/d"));
            Assert.Throws<ArgumentNullException>(() => ((System.Web.HttpRequestBase)null).ReplacePath("x"));
        }
    }
}
