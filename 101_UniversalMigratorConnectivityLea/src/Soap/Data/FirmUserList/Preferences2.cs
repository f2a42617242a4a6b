/*
 * Binds a Preferences XML fragment to immutable records so that XmlSerializer can read it.
 * Preferences has one property per known child element, and PrecedentListOptions,
 * VisitedSearchOrders and LastTweet are the shapes of three of those children. Every leaf value is
 * kept as raw string text, so flags, numbers or dates in the XML are not parsed here.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList {
    /// <summary>
    /// XmlRoot only applies when this type is serialized on its own; when nested inside
    /// Preferences, the element name comes from the XmlElement on that property.
    /// </summary>
    [XmlRoot(ElementName="PrecedentListOptions")]
    public record PrecedentListOptions : DisplayRecord {
        [XmlElement(ElementName="DefaultPage")]
        public string DefaultPage { get; init; }

        [XmlElement(ElementName="ShowFoldersInPrecedentList")]
        public string ShowFoldersInPrecedentList { get; init; }

        [XmlElement(ElementName="ShowOrphanPrecedents")]
        public string ShowOrphanPrecedents { get; init; }

        [XmlElement(ElementName="ShowOrphanClassicPrecedents")]
        public string ShowOrphanClassicPrecedents { get; init; }

        [XmlElement(ElementName="ShowCustomPrecedentsTabPage")]
        public string ShowCustomPrecedentsTabPage { get; init; }

        [XmlElement(ElementName="PreserveProfile")]
        public string PreserveProfile { get; init; }

        [XmlElement(ElementName="ShowCodeColumn")]
        public string ShowCodeColumn { get; init; }

        [XmlElement(ElementName="HighlightCustomPrecedents")]
        public string HighlightCustomPrecedents { get; init; }

        [XmlElement(ElementName="PrefixDocumentName")]
        public string PrefixDocumentName { get; init; }

        [XmlElement(ElementName="HideStandardClassicPrecedents")]
        public string HideStandardClassicPrecedents { get; init; }

        [XmlElement(ElementName="FavoriteMatterTypes")]
        public string FavoriteMatterTypes { get; init; }

        [XmlElement(ElementName="HighlightSearchWords")]
        public string HighlightSearchWords { get; init; }

        [XmlElement(ElementName="SearchSubFolders")]
        public string SearchSubFolders { get; init; }

        [XmlElement(ElementName="ClosePreview")]
        public string ClosePreview { get; init; }

        [XmlElement(ElementName="SearchScope")]
        public string SearchScope { get; init; }

        /// <summary>
        /// ElementName must match the spelling in the XML exactly, so changing this string would
        /// stop the value from being read.
        /// </summary>
        [XmlElement(ElementName="ShowShorcutsInSearchResult")]
        public string ShowShorcutsInSearchResult { get; init; }

        [XmlElement(ElementName="ShowFoldersinNavigationPane")]
        public string ShowFoldersinNavigationPane { get; init; }

        [XmlElement(ElementName="ExternalPreview")]
        public string ExternalPreview { get; init; }
    }

    [XmlRoot(ElementName="VisitedSearchOrders")]
    public record VisitedSearchOrders : DisplayRecord {
        /// <summary>
        /// Each repeated RecordId child element becomes one entry in this list, in document order.
        /// </summary>
        [XmlElement(ElementName="RecordId")]
        public List<string> RecordId { get; init; }
    }

    [XmlRoot(ElementName="Preferences")]
    public record Preferences : DisplayRecord {
        [XmlElement(ElementName="LeapAuth")]
        public LeapAuth LeapAuth { get; init; }

        [XmlElement(ElementName="WhatsNew")]
        public WhatsNew WhatsNew { get; init; }

        [XmlElement(ElementName="InteractivePDF")]
        public InteractivePDF InteractivePDF { get; init; }

        [XmlElement(ElementName="PrecedentListOptions")]
        public PrecedentListOptions PrecedentListOptions { get; init; }

        [XmlElement(ElementName="LastTweet")]
        public LastTweet LastTweet { get; init; }

        [XmlElement(ElementName="VisitedSearchOrders")]
        public VisitedSearchOrders VisitedSearchOrders { get; init; }

        [XmlElement(ElementName="DocumentImportDate")]
        public DocumentImportDate DocumentImportDate { get; init; }

        /// <summary>
        /// The XML element name has an underscore that the property name lacks, and this attribute
        /// links the two.
        /// </summary>
        [XmlElement(ElementName="CardList_TabPages")]
        public CardListTabPages CardListTabPages { get; init; }

        [XmlElement(ElementName="ShowFavoriteMatterTypes")]
        public ShowFavoriteMatterTypes ShowFavoriteMatterTypes { get; init; }

        [XmlElement(ElementName="OpenWebURL")]
        public OpenWebURL OpenWebURL { get; init; }

        /// <summary>
        /// Typed as object, so its content is not bound to any named properties.
        /// </summary>
        [XmlElement(ElementName="MatterAPI")]
        public object MatterAPI { get; init; }
    }

    [XmlRoot(ElementName="LastTweet")]
    public record LastTweet : DisplayRecord {
        /// <summary>
        /// Text written directly inside the LastTweet element goes here, while a child
        /// AutotimeSDAlert element goes to the property below.
        /// </summary>
        [XmlText]
        public string Value { get; init; }

        [XmlElement(ElementName="AutotimeSDAlert")]
        public string AutotimeSDAlert { get; init; }
    }
}
