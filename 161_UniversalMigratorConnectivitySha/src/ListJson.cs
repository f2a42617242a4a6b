/*
 * Holds one list's metadata as read from OData-style JSON, with System.Text.Json filling the
 * properties and the base IdRecord<string> supplying identity. Every property is init-only, so
 * values are set during deserialization, by an object initializer or by a with-expression copy,
 * and are not changed afterwards. Properties without a JsonPropertyName attribute are matched by
 * their own C# names, subject to the serializer options used at the call site. The only behaviour
 * is the debugger display override at the end, which reads BaseType, Title and RootFolder.
 */
using System;
using System.Text.Json.Serialization;
using System.Web;

namespace UniversalMigrator.Connectivity.Sharepoint
{
    public record ListJson : IdRecord<string>
    {
        /// <summary>
        /// The JSON keys for the four odata fields contain dots, which a C# identifier cannot hold,
        /// so each attribute maps its key onto a property named with the dots dropped.
        /// </summary>
        [JsonPropertyName("odata.type")]
        public string odatatype 
        {
            get;
            init;
        }

        [JsonPropertyName("odata.id")]
        public string odataid 
        {
            get;
            init;
        }

        /// <summary>
        /// The etag is kept exactly as received; nothing here parses or compares it.
        /// </summary>
        [JsonPropertyName("odata.etag")]
        public string odataetag 
        {
            get;
            init;
        }

        [JsonPropertyName("odata.editLink")]
        public string odataeditLink 
        {
            get;
            init;
        }

        public bool AllowContentTypes 
        {
            get;
            init;
        }

        /// <summary>
        /// BaseTemplate, BaseType and the other numeric settings are read as long, so any integer
        /// value within the JSON's range fits.
        /// </summary>
        public long BaseTemplate 
        {
            get;
            init;
        }

        public long BaseType 
        {
            get;
            init;
        }

        public bool ContentTypesEnabled 
        {
            get;
            init;
        }

        public bool CrawlNonDefaultViews 
        {
            get;
            init;
        }

        /// <summary>
        /// If the key is absent, this stays default(DateTime). If the string is not in a format
        /// System.Text.Json accepts for DateTime, deserialization of the whole record fails with a
        /// JsonException.
        /// </summary>
        public DateTime Created 
        {
            get;
            init;
        }

        /// <summary>
        /// Nested objects such as this one stay null when the key is missing or is JSON null, so
        /// readers must check before use.
        /// </summary>
        public StringValueJson CurrentChangeToken 
        {
            get;
            init;
        }

        public string DefaultContentApprovalWorkflowId 
        {
            get;
            init;
        }

        public bool DefaultItemOpenUseListSetting 
        {
            get;
            init;
        }

        public string Description 
        {
            get;
            init;
        }

        public string Direction 
        {
            get;
            init;
        }

        public bool DisableCommenting 
        {
            get;
            init;
        }

        public bool DisableGridEditing 
        {
            get;
            init;
        }

        public string DocumentTemplateUrl 
        {
            get;
            init;
        }

        public long DraftVersionVisibility 
        {
            get;
            init;
        }

        public bool EnableAttachments 
        {
            get;
            init;
        }

        public bool EnableFolderCreation 
        {
            get;
            init;
        }

        public bool EnableMinorVersions 
        {
            get;
            init;
        }

        public bool EnableModeration 
        {
            get;
            init;
        }

        public bool EnableRequestSignOff 
        {
            get;
            init;
        }

        public bool EnableVersioning 
        {
            get;
            init;
        }

        public string EntityTypeName 
        {
            get;
            init;
        }

        public bool ExemptFromBlockDownloadOfNonViewableFiles 
        {
            get;
            init;
        }

        public bool FileSavePostProcessingEnabled 
        {
            get;
            init;
        }

        public bool ForceCheckout 
        {
            get;
            init;
        }

        public bool HasExternalDataSource 
        {
            get;
            init;
        }

        public bool Hidden 
        {
            get;
            init;
        }

        /// <summary>
        /// The path object and the plain ImageUrl string are kept side by side, and neither is
        /// derived from the other here.
        /// </summary>
        public DecodedUrlJson ImagePath 
        {
            get;
            init;
        }

        public string ImageUrl 
        {
            get;
            init;
        }

        public string DefaultSensitivityLabelForLibrary 
        {
            get;
            init;
        }

        /// <summary>
        /// Typed as object, so System.Text.Json stores any incoming value as a JsonElement without
        /// converting it, while a JSON null leaves the property null.
        /// </summary>
        public object SensitivityLabelToEncryptOnDOwnloadForLibrary 
        {
            get;
            init;
        }

        public bool IrmEnabled 
        {
            get;
            init;
        }

        public bool IrmExpire 
        {
            get;
            init;
        }

        public bool IrmReject 
        {
            get;
            init;
        }

        public bool IsApplicationList 
        {
            get;
            init;
        }

        public bool IsCatalog 
        {
            get;
            init;
        }

        public bool IsPrivate 
        {
            get;
            init;
        }

        public long ItemCount 
        {
            get;
            init;
        }

        /// <summary>
        /// The three last-item dates default to DateTime.MinValue when their keys are missing,
        /// which is indistinguishable here from a real minimum date.
        /// </summary>
        public DateTime LastItemDeletedDate 
        {
            get;
            init;
        }

        public DateTime LastItemModifiedDate 
        {
            get;
            init;
        }

        public DateTime LastItemUserModifiedDate 
        {
            get;
            init;
        }

        public long ListExperienceOptions 
        {
            get;
            init;
        }

        public string ListItemEntityTypeFullName 
        {
            get;
            init;
        }

        public long MajorVersionLimit 
        {
            get;
            init;
        }

        public long MajorWithMinorVersionsLimit 
        {
            get;
            init;
        }

        public bool MultipleDataList 
        {
            get;
            init;
        }

        public bool NoCrawl 
        {
            get;
            init;
        }

        public DecodedUrlJson ParentWebPath 
        {
            get;
            init;
        }

        public string ParentWebUrl 
        {
            get;
            init;
        }

        public bool ParserDisabled 
        {
            get;
            init;
        }

        public bool ServerTemplateCanCreateFolders 
        {
            get;
            init;
        }

        public string TemplateFeatureId 
        {
            get;
            init;
        }

        public string Title 
        {
            get;
            init;
        }

        /// <summary>
        /// May be null when the response carries no RootFolder; the display method below guards for
        /// this.
        /// </summary>
        public RootFolderJson RootFolder 
        {
            get;
            init;
        }


        /// <summary>
        /// Starts from the base record's display, then appends BaseType to the type part, Title to
        /// the data part and the root folder's server-relative URL to the postfix. The
        /// null-conditional means a list without RootFolder passes null instead of throwing.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Type.Add(BaseType).Data.Add(Title).Postfix.Add(RootFolder?.ServerRelativeUrl);
        }
    }
}
