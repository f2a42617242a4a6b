/*
 * Declares the NetDocuments extractor's option properties: authorization settings, custom
 * attribute name settings and a run of Include settings. Each property is init-only, so an
 * instance is fixed once built and can be changed only by building a copy with a with expression.
 * Every property except Authorization_Cabinet is nullable and stays null unless given a value. The
 * aliases n, a and ndc shorten the namespaces the property types come from.
 */
using n = UniversalMigrator.Connectivity.NetDocuments;
using a = UniversalMigrator.Agents;
using ndc = UniversalMigrator.Common.NetDocuments;

namespace UniversalMigrator.Extract.NetDocuments
{
    /// <summary>Configurable options for the NetDocuments extractor.</summary>
    public partial record MigrationEngineOptions : Engine.ExtractorEngineOptionsBase, IEquatable<MigrationEngineOptions>
    {
        #region Constructors
        /// <summary>
        /// Public parameterless constructor for building options with an object initializer. It
        /// sets nothing itself, so properties keep their initial values.
        /// </summary>
        public MigrationEngineOptions() { }
        #endregion

        #region Member Variables
        /// <summary>
        /// Values can be given only in an object initializer, a constructor or a with expression.
        /// </summary>
        public a.Authorization_Browser? Authorization_Browser { get; init; }
        public a.Authorization_AccessTokens? Authorization_AccessTokens { get; init; }
        public a.Authorization_BotClicker? Authorization_BotClicker { get; init; }
        public a.Authorization_UrlInvoker_CachePath? Authorization_UrlInvoker_CachePath { get; init; }
        public a.Authorization_Users? Authorization_Users { get; init; }
        public a.Authorization_Shard<n.Shard>? Authorization_Shard { get; init; }
        public a.Authorization_ApiClients<n.ApiClient>? Authorization_ApiClients { get; init; }
        /// <summary>
        /// The only non-nullable property. Its initializer takes a starting value from c.aw.ov(),
        /// and the copy constructor overwrites that with the source's value.
        /// </summary>
        public string Authorization_Cabinet { get; init; } = c.aw.ov();
        public ndc.Configure_CustomContactAttributeName? Configure_CustomContactAttributeName { get; init; }
        public ndc.Configure_CustomMatterAttributeName? Configure_CustomMatterAttributeName { get; init; }
        public ndc.Configure_CustomCategory1AttributeName? Configure_CustomCategory1AttributeName { get; init; }
        public ndc.Configure_CustomCategory2AttributeName? Configure_CustomCategory2AttributeName { get; init; }
        public ndc.Configure_CustomLegacyDocIdAttributeName? Configure_CustomLegacyDocIdAttributeName { get; init; }
        public ndc.Configure_CustomUniversalIdAttributeName? Configure_CustomUniversalIdAttributeName { get; init; }
        public ndc.Configure_CustomCommentAttributeName? Configure_CustomCommentAttributeName { get; init; }
        /// <summary>
        /// Each Include property is printed, hashed, compared and copied in this declaration order.
        /// A new one must be added to each of those methods in the same position.
        /// </summary>
        public a.Include_UserCategory? Include_UserCategory { get; init; }
        public a.Include_UserCategoryParticipatingUser? Include_UserCategoryParticipatingUser { get; init; }
        public a.Include_User? Include_User { get; init; }
        public a.Include_DocumentCategory? Include_DocumentCategory { get; init; }
        public a.Include_Contact? Include_Contact { get; init; }
        public a.Include_Matter? Include_Matter { get; init; }
        public a.Include_MatterCustomFieldDefinition? Include_MatterCustomFieldDefinition { get; init; }
        public a.Include_MatterCustomFieldValue? Include_MatterCustomFieldValue { get; init; }
        public a.Include_DocumentFileCustomFieldDefinition? Include_DocumentFileCustomFieldDefinition { get; init; }
        public a.Include_DocumentFileCustomFieldPreset? Include_DocumentFileCustomFieldPreset { get; init; }
        public a.Include_DocumentFileCustomFieldValue? Include_DocumentFileCustomFieldValue { get; init; }
        public a.Include_DocumentFile? Include_DocumentFile { get; init; }
        public a.Include_DocumentFileNote? Include_DocumentFileNote { get; init; }
        public a.Include_DocumentFileLog? Include_DocumentFileLog { get; init; }
        public a.Include_DocumentFileVersion? Include_DocumentFileVersion { get; init; }
        public a.Include_DocumentFileVersionNote? Include_DocumentFileVersionNote { get; init; }
        public a.Include_DocumentFileVersionLog? Include_DocumentFileVersionLog { get; init; }
        public a.Include_DocumentContent_CachePath? Include_DocumentContent_CachePath { get; init; }
        public a.Include_TestCode? Include_TestCode { get; init; }
        #endregion
    }
}
