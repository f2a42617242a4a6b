/*
 * Reads the legacy phone-type lookup rows as PhoneType records that hold a subject and a deleted
 * flag. It uses the same LegacyParser.ListAsync and WhereIdIsNotDefaultAsync pipeline as the
 * phone-address reader.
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
internal record PhoneType : LegacyBase<long>
{
    protected override Type EqualityContract => typeof(PhoneType);

    public required String Subject { get; init; }

    public required Boolean IsDeleted { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }

    /// <summary>
    /// Id is read through the PhoneAddress type-id column resource rather than a PhoneType one, so
    /// the PhoneType query must return its key under that column name. Renaming that resource
    /// affects both readers at once.
    /// </summary>
    private static PhoneType Parser(DataReaderParserContext Context)
    {
        return new PhoneType
        {
            Id = Context.TryParseLong(Resources.Data_Legacy_PhoneAddress_Columns_Type_Id),
            IsDeleted = Context.TryParseBool(Resources.Data_Legacy_PhoneType_Columns_IsDeleted),
            Subject = Context.TryParseString(Resources.Data_Legacy_PhoneType_Columns_Subject),
            Raw_Content = Context.TryParseAllValues()
        };
    }

    public static IAsyncEnumerable<PhoneType> ListAsync(
        String ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var query = Resources.Data_Legacy_PhoneType_ListAll;

        var results = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token)
            .WhereIdIsNotDefaultAsync();

        return results;
    }
}
