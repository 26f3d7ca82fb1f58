/*
 * Plain data carriers for Checker: a URLsToCheckObject goes in, and a URLCheckResultObject comes
 * back with SEOProblem entries, the links found as LinkObject and the page text as
 * PageContentObject. The three Check...Object types are what Checker stores in SEOProblem.details
 * for title, description and H1 problems.
 */
using System.Collections.Generic;

namespace SEO_Checker
{
    public class SEOProblem
    {
        public int URLID { get; set; }

        public string URLAddress { get; set; }

        public string Issue { get; set; }

        /// <summary>
        /// Holds whatever the check stored, or null: a Check...Object, a string list, rounded
        /// seconds or keyword-density pairs.
        /// </summary>
        public object details { get; set; }

        public string URLAddressBeforeRedirect { get; set; }
    }

    public class LinkObject
    {
        public string sourceURL { get; set; }

        public string destinationURL { get; set; }

        public string anchorText { get; set; }
    }

    public class PageContentObject
    {
        public string sourceURL { get; set; }

        public string pageContent { get; set; }

        public List<string> pageSentances { get; set; }

        public string titleTag { get; set; }

        public string descriptionTag { get; set; }
    }

    public class URLsToCheckObject
    {
        public string URLAddress { get; set; }

        public string Host { get; set; }
    }

    public class URLCheckResultObject
    {
        public int URLID { get; set; }

        public int Checkcounter { get; set; }

        /// <summary>
        /// Starts empty so problems can be added at once; NewListOFURLSToCheck and PageContent stay
        /// null when a page download fails.
        /// </summary>
        public List<SEOProblem> SEOProblemList { get; set; } = new List<SEOProblem>();

        public List<LinkObject> NewListOFURLSToCheck { get; set; }

        public PageContentObject PageContent { get; set; }

        public bool didErrorOccur { get; set; }
    }

    public class CheckTitleObject
    {
        public int titleLength { get; set; }

        public string titleContents { get; set; }
    }

    public class CheckDescriptionObject
    {
        public int descriptionLength { get; set; }

        public string descriptionContents { get; set; }
    }

    public class CheckH1Object
    {
        public string h1Contents { get; set; }
    }
}
