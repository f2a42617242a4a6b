/*
 * Base for the Juris extractor agents that read rows from the legacy database and turn them into
 * migration frames. Unless a subclass overrides it, the item stream lists every TData row through
 * LegacyDb. The static helpers build frame ids by passing a fixed table-kind prefix and a legacy
 * key to Frame.PrefixId, so subclasses use the same id form when linking records. TargetTimeZone
 * is kept here for subclasses to read.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Juris.Agents
{
    internal abstract partial class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
        where TOptions : class
    {
        /// <summary>
        /// Required init, so every agent must be given its legacy source when it is created.
        /// </summary>
        public required LegacyDatabase LegacyDb { protected get; init; }
        public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }


        /// <summary>
        /// Subclasses that need joins or filtering override this, as CustomColumnAgent does.
        /// </summary>
        protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
            => this.LegacyDb.ListAsync<TData>(Token);


        protected static string VendorId(Int64 Id)
            => Frame.PrefixId(
                Prefix:     MigrationDbContextTables.Vendor,
                Id:         Id
            );

        protected static string GetOfficeId(String Id)
            => Frame.PrefixId(
                Prefix:     MigrationDbContextTables.Office,
                Id:         Id
            );

        protected static string GetActivityTag1Id(String Id)
            => Frame.PrefixId(
                Prefix:     MigrationDbContextTables.ActivityTag1,
                Id:         Id
            );

        protected static string GetActivityTag2Id(String Id)
            => Frame.PrefixId(
                Prefix:     MigrationDbContextTables.ActivityTag2,
                Id:         Id
            );

        /// <summary>
        /// Unlike the other helpers, this takes a nullable key, so callers can pass an attachment
        /// reference that may be absent.
        /// </summary>
        protected static string GetAttachmentId(Int64? Id)
            => Frame.PrefixId(
                Prefix:     MigrationDbContextTables.Attachment,
                Id:         Id
            );

        protected static string GetStaticContactCategoryId(String Id)
            => Frame.PrefixId(
                Prefix:     MigrationDbContextTables.ContactCategory,
                Id:         Id
            );

        /// <summary>
        /// The prefix comes from the caller's parent type rather than a fixed table name, so
        /// definition ids are scoped per parent type.
        /// </summary>
        protected static string GetStaticCustomFieldDefinitionId(String ParentType, String Name)
            => Frame.PrefixId(
                Prefix:     ParentType,
                Id:         Name
            );

    }
}
