/*
 * Defines JSON property names for attachment records and for the reference object that links an
 * attachment to another entity, plus the enums for the "Category" key and for billable status. The
 * json-type on each summary records the expected value type, for example System.Int64 for "Size"
 * and System.Uri for the download and preview keys.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    #region Details

    /// <summary>
    /// RelatedTo reads the "EntityRef" key, whose value is a RefSchema object, so the linked
    /// entity's id is under its "value" key.
    /// </summary>
    public static class AttachmentRefSchema
    {
        #region Details

        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string IncludeOnSend = "IncludeOnSend";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string RelatedTo = "EntityRef";

        #endregion
    }

    /// <summary>
    /// Each pair such as DownloadUri and DownloadUri_Temp maps to separate keys, "FileAccessUri"
    /// and "TempDownloadUri"; Type reads "Category", whose value binds to AttachmentType.
    /// </summary>
    public static class AttachmentSchema
    {

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string SyncToken = "SyncToken";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Note = "Note";
        /// <summary json-type="AttachmentType">
        /// 
        /// </summary>
        public const string Type = "Category";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string File_Name = "FileName";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string File_MimeType = "ContentType";
        /// <summary json-type="System.Int64">
        /// 
        /// </summary>
        public const string File_Size = "Size";
        /// <summary json-type="AttachableRefSchema">
        /// 
        /// </summary>
        public const string AttachedToIds = "AttachableRef";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Location = "PlaceName";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Location_Latitude = "Lat";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Location_Longitude = "Long";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Tag = "Tag";
        /// <summary json-type="System.Uri">
        /// 
        /// </summary>
        public const string DownloadUri = "FileAccessUri";
        /// <summary json-type="System.Uri">
        /// 
        /// </summary>
        public const string DownloadUri_Temp = "TempDownloadUri";
        /// <summary json-type="System.Uri">
        /// 
        /// </summary>
        public const string PreviewUri = "ThumbnailFileAccessUri";
        /// <summary json-type="System.Uri">
        /// 
        /// </summary>
        public const string PreviewUri_Temp = "ThumbnailTempDownloadUri";
        /// <summary json-type="NoRefOnlySchema">
        /// 
        /// </summary>
        public const string NoRefOnly = "NoRefOnly";
        /// <summary json-type="System.Object">
        /// 
        /// </summary>
        public const string CustomField = "CustomField";
    }

    /// <summary>
    /// No member has a naming attribute, so JSON text must equal an identifier; Unknown is 0 and is
    /// what an unset field holds.
    /// </summary>
    public enum AttachmentType
    {
        Unknown,
        ContactPhoto,
        Document,
        Image,
        Receipt,
        Signature,
        Sound,
        Other
    }

    /// <summary>
    /// Named as the json-type of the "BillableStatus" key in both expense line detail schemas;
    /// values run from Unknown at 0 to HasBeenBilled at 3.
    /// </summary>
    public enum BillableStatus
    {
        Unknown,
        Billable,
        NotBillable,
        HasBeenBilled
    }

    #endregion
}
