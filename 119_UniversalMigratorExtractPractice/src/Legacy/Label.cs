/*
 * Represents one row of the Storage.Label table as an audited record with a name, a description, a
 * deleted flag and a label kind. ListAsync passes a fixed SELECT and the private Parser to
 * LegacyParser.ListAsync, which streams the rows back asynchronously. Parser turns each reader row
 * into a Label. The kind code goes through LabelTypes.Parse, and the audit fields come from the
 * same context helpers the invoice records use.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

using global::System.Data;

using global::UniversalMigrator.Storage.Legacy;


internal partial record Label : AuditRecord<long>
{
    /// <summary>
    /// Filled from the Name column; there is no Subject column in the query.
    /// </summary>
    public required string Subject { get; init; }
    public required string Description { get; init; }
    /// <summary>
    /// Carried as plain data. Rows flagged as deleted are still listed, because the query does not
    /// filter on this column.
    /// </summary>
    public required bool IsDeleted { get; init; }
    public required LabelType Type { get; init; }

    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        // ReSharper disable once ConditionIsAlwaysTrueOrFalse
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Type.Add(this.Type).Data.Add(this.Subject);
    }

    private static global::UniversalMigrator.Extract.PracticeEvolve.Legacy.Label Parser(global::System.Data.DataReaderParserContext Context)
    {
        return new global::UniversalMigrator.Extract.PracticeEvolve.Legacy.Label
        {
            Id = Context.TryParseLong(Label.Columns.Id),
            Type = LabelTypes.Parse(Context.TryParseLong(Label.Columns.LabelType)),
            Subject = Context.TryParseString(Label.Columns.Name, true),
            Description = Context.TryParseString(Label.Columns.Description, true),
            IsDeleted = Context.IsDeleted(),
            UniqueId = Context.UniqueId(AuditRecord.Columns.UniqueId),
            Created_At = Context.CreatedOn(),
            Updated_At = Context.LastUpdatedOn(),
            Created_By_UserName = Context.CreatedBy(),
            Updated_By_UserName = Context.LastUpdatedBy()
        };
    }

    /// <inheritdoc/>
    public static global::System.Collections.Generic.IAsyncEnumerable<global::UniversalMigrator.Extract.PracticeEvolve.Legacy.Label> ListAsync(string ConnectionString,
                                                                                                                                               global::UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
                                                                                                                                               global::System.Threading.CancellationToken Token = default)
    {
        // There is no ORDER BY, so labels arrive in whatever order the database returns them.
        const string SQL = @"SELECT
                                LabelID,
                                Name,
                                Description,
                                IsDeleted,
                                LabelType,
                                UniqueID,
                                CreatedOn,
                                LastUpdatedOn,
                                CreatedBy,
                                LastUpdatedBy
                             FROM Storage.Label";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
