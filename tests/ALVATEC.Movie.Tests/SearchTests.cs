/*
 * Checks the search tab's name search, its sorting, and the refresh of favorite marks on the
 * results. Each search replaces the list the sort properties act on, and setting a sort property
 * reorders that list.
 */
using System.Linq;

using ALVATEC.Movie.Controller.BLL;
using ALVATEC.Movie.Model.Enum;
using Xunit;

namespace ALVATEC.Movie.Tests
{
    /// <summary>
    /// The Search tab.
    /// </summary>
    public class SearchTests : CatalogTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh catalog of four
        /// videos, three of them with "matrix" in the name.
        /// </summary>
        private readonly BLLSearch _bllSearch = new BLLSearch(open(videos(
            "('v1', 'The Matrix', '2:16:00', 300, 1, 1)", "('v2', 'matrix (1999) trailer', '2:00', 900, 1, 1)",
            "('v3', 'Solaris', '2:47:00', 100, 1, 1)", "('v4', 'Matrix 1999 trailer', '2:00', 50, 1, 1)")));

        [Fact]
        public void SearchFindsNamesIgnoringCaseAndSorts()
        {
            // Surrounding spaces and capitals still match the three "matrix" names.
            _bllSearch.getListDataVideoByName("  MATRIX ");
            // This order only holds when case is ignored; ordinal order would put "matrix (1999)
            // trailer" last, since lowercase letters sort after capitals.
            _bllSearch.OrderByName = EnumOrderBy.ASCENDING;
            Assert.Equal(new[] { "matrix (1999) trailer", "Matrix 1999 trailer", "The Matrix" }, _bllSearch.ListVideo.Select(video => video.Name));
            // Views 900, 300 and 50 give v2, v1, v4.
            _bllSearch.OrderByView = EnumOrderBy.DESCENDING;
            Assert.Equal(new[] { "v2", "v1", "v4" }, _bllSearch.ListVideo.Select(video => video.Id));
            _bllSearch.OrderByView = EnumOrderBy.ASCENDING;
            Assert.Equal(new[] { "v4", "v1", "v2" }, _bllSearch.ListVideo.Select(video => video.Id));

            // This is another database, but favorites live in a static dictionary, so reloadSign
            // sees v1 as favorited here too.
            new BLLVideo(open(videos("('v1', 'The Matrix', '2:16:00', 300, 1, 1)")), "v1").addToFavorite();
            _bllSearch.reloadSign();
            Assert.True(_bllSearch.ListVideo.Single(video => video.Id == "v1").IsFavorited);
        }

        [Fact]
        public void SearchTakesTheTextLiterally()
        {
            Assert.Equal("v2", _bllSearch.getListDataVideoByName("(1999)").Single().Id);
            // Regex characters are not interpreted, so nothing matches.
            Assert.Empty(_bllSearch.getListDataVideoByName("matrix.*trailer"));
        }

        [Fact]
        public void BlankTextSearchesNothing()
        {
            Assert.Null(_bllSearch.getListDataVideoByName("   "));
            Assert.Empty(_bllSearch.ListVideo);
            _bllSearch.getListDataVideoByName("solaris");
            // An empty string, unlike whitespace, is expected to return the list from the
            // preceding "solaris" search.
            Assert.Equal("v3", _bllSearch.getListDataVideoByName("").Single().Id);
        }
    }
}
