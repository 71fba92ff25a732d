/*
 * Runs the full-text filter over three fixed speakers and checks which last names come back, in
 * the order of the list.
 */
using System.Collections.Generic;
using System.Linq;
using fenlarix.shared.Entities;
using Xunit;

namespace fenlarix.shared.Tests
{
    public class PeopleSearchTests
    {
        static readonly List<UserView> speakers = new List<UserView>
        {
            new UserView { FirstName = "Jonas", LastName = "Richter", Title = "Prof.", Company = "TU Leipzig", Description = "Urban mobility." },
            new UserView { FirstName = "Mira", LastName = "Sommer", Company = "Sommer Design" },
            new UserView { FirstName = "Ole", LastName = "Prof" }
        };

        static IEnumerable<string> Search(string text) => PerformSearchManager.GetFilteredListFullText(text, speakers, true).Select(s => s.LastName);

        [Fact]
        public void FullTextSearchNeedsEveryWordInSomeFieldAndKeepsTheOrder()
        {
            // Case and surrounding spaces are ignored: PROF matches Richter's title and Ole's last
            // name.
            Assert.Equal(new[] { "Richter", "Prof" }, Search(" PROF "));
            Assert.Equal(new[] { "Richter" }, Search("leipzig mobility"));
            // Each word may match a different field of the same person, but here mobility matches
            // only Richter and sommer only Mira, so nobody passes. Empty text keeps all three.
            Assert.Empty(Search("sommer mobility"));
            Assert.Equal(3, Search("").Count());
        }
    }
}
