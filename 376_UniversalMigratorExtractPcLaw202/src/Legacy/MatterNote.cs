/*
 * Reads MatterID and fourteen note columns from each row of the Matter table into MatterNote
 * records, streamed through LegacyParser.ListAsync with the private Parser as the row mapper. Case
 * notes and collection notes each sit in seven flat properties, filled from the LastNote1 to
 * LastNote7 columns and their Coll counterparts. Both groups are regrouped on demand into
 * dictionaries keyed 0 to 6. The debugger display builds both dictionaries to report how many of
 * the fourteen slots hold text.
 */
using System.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

internal record MatterNote : LegacyRecord
{
    /// <summary>
    /// Identifies the matter the notes belong to, and is the Id shown in the debugger display.
    /// </summary>
    public required long   MatterId    { get; init; }
    /// <summary>
    /// Slot N holds column LastNote(N+1), so CaseNotes0 comes from LastNote1 and CaseNotes6 from
    /// LastNote7.
    /// </summary>
    public required string CaseNotes0  { get; init; }
    public required string CaseNotes1  { get; init; }
    public required string CaseNotes2  { get; init; }
    public required string CaseNotes3  { get; init; }
    public required string CaseNotes4  { get; init; }
    public required string CaseNotes5  { get; init; }
    public required string CaseNotes6  { get; init; }

    /// <summary>
    /// Builds a new dictionary on every call, keyed by slot index rather than column number: key 3
    /// holds CaseNotes3, which Parser fills from LastNote4.
    /// </summary>
    public Dictionary<long,string> CaseNotes()
        => new()
        {
            [0] = CaseNotes0,
            [1] = CaseNotes1,
            [2] = CaseNotes2,
            [3] = CaseNotes3,
            [4] = CaseNotes4,
            [5] = CaseNotes5,
            [6] = CaseNotes6,
        };

    /// <summary>
    /// Same zero-based slot scheme as the case notes, filled from the columns with the Coll suffix,
    /// so CollectionNotes0 comes from LastNote1Coll.
    /// </summary>
    public required string CollectionNotes0 { get; init; }
    public required string CollectionNotes1 { get; init; }
    public required string CollectionNotes2 { get; init; }
    public required string CollectionNotes3 { get; init; }
    public required string CollectionNotes4 { get; init; }
    public required string CollectionNotes5 { get; init; }
    public required string CollectionNotes6 { get; init; }

    public Dictionary<long,string> CollectionNotes()
        => new()
        {
            [0] = CollectionNotes0,
            [1] = CollectionNotes1,
            [2] = CollectionNotes2,
            [3] = CollectionNotes3,
            [4] = CollectionNotes4,
            [5] = CollectionNotes5,
            [6] = CollectionNotes6,
        };

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Counts the slots in both groups whose text passes IsNotBlank; with two filled case notes
        // and one filled collection note the display reads "3 notes".
        var countOfNotes = CaseNotes().Where(x => x.Value.IsNotBlank())
                                      .Count()
                         + CollectionNotes().Where(x => x.Value.IsNotBlank())
                                            .Count();
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(MatterId)
                   .Data.Add($"{countOfNotes} notes");
    }

    /// <summary>
    /// Maps one reader row by column name, reading each note column with safe: true; these names
    /// are the ones selected in ListAsync, so keep the two in step when adding a column.
    /// </summary>
    static MatterNote Parser(DataReaderParserContext Context)
        => new()
        {
            MatterId        = Context.TryParseLong("MatterID"),
            CaseNotes0      = Context.TryParseString("LastNote1", safe: true),
            CaseNotes1      = Context.TryParseString("LastNote2", safe: true),
            CaseNotes2      = Context.TryParseString("LastNote3", safe: true),
            CaseNotes3      = Context.TryParseString("LastNote4", safe: true),
            CaseNotes4      = Context.TryParseString("LastNote5", safe: true),
            CaseNotes5      = Context.TryParseString("LastNote6", safe: true),
            CaseNotes6      = Context.TryParseString("LastNote7", safe: true),
            CollectionNotes0 = Context.TryParseString("LastNote1Coll", safe: true),
            CollectionNotes1 = Context.TryParseString("LastNote2Coll", safe: true),
            CollectionNotes2 = Context.TryParseString("LastNote3Coll", safe: true),
            CollectionNotes3 = Context.TryParseString("LastNote4Coll", safe: true),
            CollectionNotes4 = Context.TryParseString("LastNote5Coll", safe: true),
            CollectionNotes5 = Context.TryParseString("LastNote6Coll", safe: true),
            CollectionNotes6 = Context.TryParseString("LastNote7Coll", safe: true),
        };

    public static IAsyncEnumerable<MatterNote> ListAsync(
        string              ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken   Token = default)
    {
        // Selects every Matter row with no filter, so one record is produced per matter.
        var statement = "SELECT MatterID, LastNote1, LastNote2, LastNote3, LastNote4, LastNote5, LastNote6, LastNote7, LastNote1Coll, LastNote2Coll, LastNote3Coll, LastNote4Coll, LastNote5Coll, LastNote6Coll, LastNote7Coll FROM Matter;";

        return LegacyParser.ListAsync(ConnectionString,
                                      ConnectionType,
                                      Parser,
                                      statement,
                                      Token);
    }
}
