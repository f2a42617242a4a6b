/*
 * Reads language option rows into LanguageOptions records, each holding a reference code and an
 * ordered list of subject texts. ListAsync sends the Get.UpdateQueryIdEnd text and the static
 * Parser to LegacyParser.ListAsync, which streams the records back asynchronously. The debugger
 * display adds Subjects as combined by Coalesce.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

record LanguageOptions() : LegacyRecord<long>
{
    public required string ReferenceCode { get; init; }
    /// <summary>
    /// Parser fills Subjects with seven entries by position: Subject_01 to Subject_06 at indexes 0
    /// to 5, and EndValueSubject at index 6.
    /// </summary>
    public required ImmutableArray<string> Subjects { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subjects.Coalesce());
    /// <summary>
    /// ReferenceCode is read from Get.Subjects. Every Subjects entry is trimmed, and a column keeps
    /// its slot in the list even when it is empty.
    /// </summary>
    static LanguageOptions Parser(DataReaderParserContext Context) => new()
    {
        Id = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, Get.ID),
        ReferenceCode = IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.Subjects, Trim: true),
        Subjects = [
            IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.Subject_01, Trim: true),
            IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.Subject_02, Trim: true),
            IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.Subject_03, Trim: true),
            IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.Subject_04, Trim: true),
            IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.Subject_05, Trim: true),
            IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.Subject_06, Trim: true),
            IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.EndValueSubject, Trim: true),
        ],
    };
    public static IAsyncEnumerable<LanguageOptions> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query text comes from Get.UpdateQueryIdEnd, and Parser turns each result into a
        // LanguageOptions record.
        var QueryString = Get.UpdateQueryIdEnd;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token);
    }
}
