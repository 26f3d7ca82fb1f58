/*
 * Flat property bags with no behaviour; each pairs an integer ID or URLID with the strings, or for
 * keyword density the number, that one row shows.
 */
namespace SEO_Checker
{
    public class NonJSMinifiedObject
    {
        public int URLID { get; set; }

        public string URLAddress { get; set; }
    }

    public class NonCSSMinifiedObject
    {
        public int URLID { get; set; }

        public string URLAddress { get; set; }
    }

    public class URLWithDuplicationTitleItem
    {
        public int URLID { get; set; }

        public string URLAddress { get; set; }

        public string Title { get; set; }
    }

    public class URLWithDuplicationDescriptionItem
    {
        public int URLID { get; set; }

        public string URLAddress { get; set; }

        public string Description { get; set; }
    }

    public class IrrelevantAchnorTextItem
    {
        public int URLID { get; set; }

        public string URLAddress { get; set; }

        public string AnchorText { get; set; }
    }

    public class KeywordDensityDataGridObject
    {
        public int ID { get; set; }

        public string Keyword { get; set; }

        public double Density { get; set; }
    }

    public class PageToIgnoreObject
    {
        public int ID { get; set; }

        public string URLAddress { get; set; }
    }

    public class CheckToIgnoreObject
    {
        public int ID { get; set; }

        /// <summary>
        /// For Checker.NotOnIgnoreList to match, a check name must equal the issue text exactly,
        /// case included, as in "No Favicon found".
        /// </summary>
        public string CheckNameToIgnore { get; set; }
    }

    public class ChecksOnPagesToIgnoreObject
    {
        public int ID { get; set; }

        /// <summary>
        /// NotOnIgnoreList looks such a rule up as a page-then-check pair, the page being the
        /// address the problem is filed under.
        /// </summary>
        public string PageToIgnore { get; set; }

        public string CheckNameToIgnore { get; set; }
    }
}
