/*
 * Reads marital status option rows into MaritalStatusOptions records, each holding only an id and
 * an ordered list of subject texts. ListAsync passes the Get.UpdateQueryId text and the static
 * Parser to LegacyParser.ListAsync, which returns the records as an async stream. The debugger
 * display adds Subjects as combined by Coalesce.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

record MaritalStatusOptions() : LegacyRecord<long>
{
    /// <summary>
    /// Parser fills this list with seven entries, MaritalStatus_Subject_01 to
    /// MaritalStatus_Subject_07 at indexes 0 to 6, so a caller reading it by index relies on that
    /// order.
    /// </summary>
    public required ImmutableArray<string> Subjects { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subjects.Coalesce());
    /// <summary>
    /// Unlike LanguageOptions, no reference code is read here, and the id comes from
    /// Get.MaritalStatus_ID.
    /// </summary>
    static MaritalStatusOptions Parser(DataReaderParserContext Context) => new()
    {
        Id = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, Get.MaritalStatus_ID),
        Subjects = [
            IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.MaritalStatus_Subject_01, Trim: true),
            IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.MaritalStatus_Subject_02, Trim: true),
            IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.MaritalStatus_Subject_03, Trim: true),
            IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.MaritalStatus_Subject_04, Trim: true),
            IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.MaritalStatus_Subject_05, Trim: true),
            IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.MaritalStatus_Subject_06, Trim: true),
            IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.MaritalStatus_Subject_07, Trim: true),
        ],
    };
    public static IAsyncEnumerable<MaritalStatusOptions> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Get.UpdateQueryId is a different query from the Get.UpdateQueryIdEnd used by
        // LanguageOptions.
        var QueryString = Get.UpdateQueryId;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token);
    }
}
