/*
 * Models one row of the legacy user-category table. Parser maps its columns through the shared
 * context extensions, and ListAsync runs a query that keeps only rows that have a version and are
 * not marked deleted, yielding one record per row.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Legacy
{
    internal record UserCategory : LegacyBase
    {
        #region Properties
        public required string ReferenceCode { get; init; }

        public required string Subject { get; init; }

        public required string Description { get; init; }

        public required long? Version { get; init; }

        #endregion

        #region DebuggerDisplay

        /// <summary>
        /// Adds the reference code, subject and description to the data shown by the base display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Data.Add(ReferenceCode, Subject, Description);
        }

        #endregion

        #region Static Access

        /// <summary>
        /// Created_OnBehalfOf_Id is set to null rather than read from a column.
        /// </summary>
        private static UserCategory Parser(DataReaderParserContext Context)
        {
            return new UserCategory
            {
                Id = Context.Id(),
                ReferenceCode = Context.TryParseString("reference_code"),
                Subject = Context.TryParseString("subject"),
                Description = Context.TryParseString("description"),
                Version = Context.VersionId(),
                Created_At = Context.Created_At(),
                Created_By_Id = Context.Created_By_Id(),
                Created_OnBehalfOf_Id = null,
                Updated_At = Context.Updated_At(),
                Updated_By_Id = Context.Created_By_Id()
            };
        }

        /// <summary>
        /// The WHERE clause drops rows with a null version and rows flagged as deleted before they
        /// are parsed.
        /// </summary>
        public static IAsyncEnumerable<UserCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "select * from legacy.user_category where version is not null and is_deleted = false", Token);
        }

        #endregion
    }
}
