/*
 * Reads legacy practice-area rows as PracticeArea records with a subject and a deleted flag,
 * streaming them through LegacyParser.ListAsync and filtering with WhereIdIsNotDefaultAsync. Its
 * shape matches PhoneType, but every column, Id included, has its own PracticeArea resource.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

using Resources = Objects.Resources;

[SuppressMessage("ReSharper", "InconsistentNaming")]
internal record PracticeArea : LegacyBase<long>
{
    protected override Type EqualityContract => typeof(PracticeArea);

    public required String Subject { get; init; }

    public required Boolean IsDeleted { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }
    
    /// <summary>
    /// All three required properties and Raw_Content are set from the current row. IsDeleted is
    /// only read and not used as a filter, so deleted areas still appear in the results.
    /// </summary>
    private static PracticeArea Parser(DataReaderParserContext Context)
    {
        return new PracticeArea
        {
            Id = Context.TryParseLong(Resources.Data_Legacy_PracticeArea_Columns_Id),
            Subject = Context.TryParseString(Resources.Data_Legacy_PracticeArea_Columns_Subject),
            IsDeleted = Context.TryParseBool(Resources.Data_Legacy_PracticeArea_Columns_IsDeleted),
            Raw_Content = Context.TryParseAllValues()
        };
    }

    public static IAsyncEnumerable<PracticeArea> ListAsync(
        String ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var query = Resources.Data_Legacy_PracticeArea_ListAll;

        var results = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token)
            .WhereIdIsNotDefaultAsync();

        return results;
    }
}
