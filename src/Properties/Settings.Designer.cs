namespace SEO_Checker.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckIfThereIsASiteMap
        {
            get
            {
                return ((bool)(this["CheckIfThereIsASiteMap"]));
            }
            set
            {
                this["CheckIfThereIsASiteMap"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckIfServerSupportsCompression
        {
            get
            {
                return ((bool)(this["CheckIfServerSupportsCompression"]));
            }
            set
            {
                this["CheckIfServerSupportsCompression"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckIfTitleIsPresent
        {
            get
            {
                return ((bool)(this["CheckIfTitleIsPresent"]));
            }
            set
            {
                this["CheckIfTitleIsPresent"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckIfTitleTagIsCorrectLength
        {
            get
            {
                return ((bool)(this["CheckIfTitleTagIsCorrectLength"]));
            }
            set
            {
                this["CheckIfTitleTagIsCorrectLength"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckIfTitleTagMatchesPageContent
        {
            get
            {
                return ((bool)(this["CheckIfTitleTagMatchesPageContent"]));
            }
            set
            {
                this["CheckIfTitleTagMatchesPageContent"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForTitleTagDuplication
        {
            get
            {
                return ((bool)(this["CheckForTitleTagDuplication"]));
            }
            set
            {
                this["CheckForTitleTagDuplication"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckIfDescriptionTagIsPresent
        {
            get
            {
                return ((bool)(this["CheckIfDescriptionTagIsPresent"]));
            }
            set
            {
                this["CheckIfDescriptionTagIsPresent"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckIfDescriptionTagIsCorrectLength
        {
            get
            {
                return ((bool)(this["CheckIfDescriptionTagIsCorrectLength"]));
            }
            set
            {
                this["CheckIfDescriptionTagIsCorrectLength"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckIfDescriptionTagMatchesPageContent
        {
            get
            {
                return ((bool)(this["CheckIfDescriptionTagMatchesPageContent"]));
            }
            set
            {
                this["CheckIfDescriptionTagMatchesPageContent"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForDescriptionTagDuplication
        {
            get
            {
                return ((bool)(this["CheckForDescriptionTagDuplication"]));
            }
            set
            {
                this["CheckForDescriptionTagDuplication"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckIfH1TagIsPresent
        {
            get
            {
                return ((bool)(this["CheckIfH1TagIsPresent"]));
            }
            set
            {
                this["CheckIfH1TagIsPresent"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckIfH1TagMatchesPageContent
        {
            get
            {
                return ((bool)(this["CheckIfH1TagMatchesPageContent"]));
            }
            set
            {
                this["CheckIfH1TagMatchesPageContent"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForBrokenLinks
        {
            get
            {
                return ((bool)(this["CheckForBrokenLinks"]));
            }
            set
            {
                this["CheckForBrokenLinks"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForFavicon
        {
            get
            {
                return ((bool)(this["CheckForFavicon"]));
            }
            set
            {
                this["CheckForFavicon"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckPageLoadTime
        {
            get
            {
                return ((bool)(this["CheckPageLoadTime"]));
            }
            set
            {
                this["CheckPageLoadTime"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckIfURLIsRelevantToPage
        {
            get
            {
                return ((bool)(this["CheckIfURLIsRelevantToPage"]));
            }
            set
            {
                this["CheckIfURLIsRelevantToPage"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForJSMinification
        {
            get
            {
                return ((bool)(this["CheckForJSMinification"]));
            }
            set
            {
                this["CheckForJSMinification"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForCSSMinification
        {
            get
            {
                return ((bool)(this["CheckForCSSMinification"]));
            }
            set
            {
                this["CheckForCSSMinification"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckPageContentIsItThin
        {
            get
            {
                return ((bool)(this["CheckPageContentIsItThin"]));
            }
            set
            {
                this["CheckPageContentIsItThin"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckPageContentIsASafeKeywordDensity
        {
            get
            {
                return ((bool)(this["CheckPageContentIsASafeKeywordDensity"]));
            }
            set
            {
                this["CheckPageContentIsASafeKeywordDensity"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckPageContentInternalUniqueness
        {
            get
            {
                return ((bool)(this["CheckPageContentInternalUniqueness"]));
            }
            set
            {
                this["CheckPageContentInternalUniqueness"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckInternalLinkAnchorTextRelevancy
        {
            get
            {
                return ((bool)(this["CheckInternalLinkAnchorTextRelevancy"]));
            }
            set
            {
                this["CheckInternalLinkAnchorTextRelevancy"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForSocialContentTagsIfShareButtonsArePresent
        {
            get
            {
                return ((bool)(this["CheckForSocialContentTagsIfShareButtonsArePresent"]));
            }
            set
            {
                this["CheckForSocialContentTagsIfShareButtonsArePresent"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForAltTagsOnImage
        {
            get
            {
                return ((bool)(this["CheckForAltTagsOnImage"]));
            }
            set
            {
                this["CheckForAltTagsOnImage"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForNoIndexTags
        {
            get
            {
                return ((bool)(this["CheckForNoIndexTags"]));
            }
            set
            {
                this["CheckForNoIndexTags"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool debugModeEnabled
        {
            get
            {
                return ((bool)(this["debugModeEnabled"]));
            }
            set
            {
                this["debugModeEnabled"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastWebsiteEntered
        {
            get
            {
                return ((string)(this["LastWebsiteEntered"]));
            }
            set
            {
                this["LastWebsiteEntered"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("www.example.com")]
        public string WebsiteAddress
        {
            get
            {
                return ((string)(this["WebsiteAddress"]));
            }
            set
            {
                this["WebsiteAddress"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int ConcurrentRequestTaskCount
        {
            get
            {
                return ((int)(this["ConcurrentRequestTaskCount"]));
            }
            set
            {
                this["ConcurrentRequestTaskCount"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RequestDelayCount
        {
            get
            {
                return ((int)(this["RequestDelayCount"]));
            }
            set
            {
                this["RequestDelayCount"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.google.com/search?q=site:")]
        public string GoogleIndexCheckURL
        {
            get
            {
                return ((string)(this["GoogleIndexCheckURL"]));
            }
            set
            {
                this["GoogleIndexCheckURL"] = value;
            }
        }
    }
}
