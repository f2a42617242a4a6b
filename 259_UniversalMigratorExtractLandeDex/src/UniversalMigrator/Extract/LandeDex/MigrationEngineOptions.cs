using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LandeDex;
using UniversalMigrator.Engine;
using Framework;
using UniversalMigrator.Extract.LandeDex.Agents;

namespace UniversalMigrator.Extract.LandeDex
{
    /// <summary>
    /// Specifies parameters for the <see cref="MigrationEngine"/>.
    /// </summary>
    public record MigrationEngineOptions : 
        ExtractorEngineOptionsBase
    {
        /// <summary>
        /// The type of LandeDex account to authorize with.
        /// </summary>
        public Authorization_Shard<Shard> Authorization_Shard { get; init; }

        /// <summary>
        /// An API client to authenticate with the Complete website.
        /// </summary>
        public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

        /// <summary>
        /// The API client's access tokens.
        /// </summary>
        public Authorization_AccessTokens Authorization_AccessTokens { get; init; }

        /// <summary>
        /// The web browser client to access the Complete website.
        /// </summary>
        public Authorization_Browser Authorization_Browser { get; init; }

        /// <summary>
        /// The users that may be accessed by an API query.
        /// </summary>
        public Include_User Include_User { get; init; }

        /// <summary>
        /// The contact categories that may be accessed by API queries.
        /// </summary>
        public Include_ContactCategory Include_ContactCategory { get; init; }

        /// <summary>
        /// The many-to-many relationship of contacts that have contact categories applied to them.
        /// </summary>
        public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }

        /// <summary>
        /// The contacts that may be accessed by an API query.
        /// </summary>
        public Include_Contact Include_Contact { get; init; }

        /// <summary>
        /// The contact notes that may be accessed by an API query.
        /// </summary>
        public Include_ContactNote Include_ContactNote { get; init; }

        /// <summary>
        /// The contact email addresses that may be accessed by an API query.
        /// </summary>
        public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

        /// <summary>
        /// The contact custom field definitions that may be accessed by API queries.
        /// </summary>
        public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

        /// <summary>
        /// Custom fields that have been applied to contacts.
        /// </summary>
        public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

        /// <summary>
        /// The matter categories that may be accessed by API queries.
        /// </summary>
        public Include_MatterCategory Include_MatterCategory { get; init; }

        /// <summary>
        /// The many-to-many relationship of matters that have matter categories applied to them.
        /// </summary>
        public Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { get; init; }

        /// <summary>
        /// The legal project practice areas  that may be accessed by API queries.
        /// </summary>
        public Include_PracticeArea Include_PracticeArea { get; init; }

        /// <summary>
        /// The matters that may be accessed by an API query.
        /// </summary>
        public Include_Matter Include_Matter { get; init; }

        /// <summary>
        /// The matter notes that may be accessed by an API query.
        /// </summary>
        public Include_MatterNote Include_MatterNote { get; init; }

        /// <summary>
        /// The document categories that may be accessed by API queries.
        /// </summary>
        public Include_DocumentCategory Include_DocumentCategory { get; init; }

        /// <summary>
        /// Limits the scope of queries to the specified folder.
        /// </summary>
        public Include_DocumentFolder Include_DocumentFolder { get; init; }

        /// <summary>
        /// The document files that may be accessed by an API query.
        /// </summary>
        public Include_DocumentFile Include_DocumentFile { get; init; }

        /// <summary>
        /// The document file notes that may be accessed by an API query.
        /// </summary>
        public Include_DocumentFileNote Include_DocumentFileNote { get; init; }

        /// <summary>
        /// The document file versions that may be accessed by an API query.
        /// </summary>
        public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

        /// <summary>
        /// The cache path for document content.
        /// </summary>
        public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

        /// <summary>
        /// The test codes that may be accessed by an API query.
        /// </summary>
        public Include_TestCode Include_TestCode { get; init; }

        /// <inheritdoc/>
        public MigrationEngineOptions()
        {
        }

        /// <inheritdoc/>
        public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
        {
            // Each call builds a new MigrationEngine and hands it this options record, so no
            // engine state carries over between runs. The record itself is passed as the engine's
            // input, which means every Include_ and Authorization_ setting above is read from this
            // instance. Because the properties are init-only, the settings cannot change once the
            // engine has started enumerating. Nothing runs until the caller enumerates the
            // returned sequence, since it is lazy. Cancellation and logging go through the Token
            // and Logger given here, not through anything stored on the record.
            return new MigrationEngine().InvokeAsync(this, Logger, Token);
        }
    }
}
