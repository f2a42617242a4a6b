/*
 * Reads matter case details from the legacy database as CaseDetails_MatterData records, pairing
 * the select-all command from dsCaseDetails with a private Parser through LegacyParser.ListAsync.
 * Unlike the other legacy records shown, it derives from the non-generic LegacyRecord, so the key
 * it displays is its own MatterId property rather than an inherited Id.
 */
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawBase.Legacy;

internal record CaseDetails_MatterData : LegacyRecord
{

    public long MatterId { get; init; }
    public long __ClientId { get; init; }
    public long __MatterId { get; init; }
    public string Client_Display_Number { get; init; } = string.Empty;
    public string Matter_Display_Number { get; init; } = string.Empty;
    public string Full { get; init; } = string.Empty;
    public string Address { get; init; } = string.Empty;
    public string City { get; init; } = string.Empty;
    public string State { get; init; } = string.Empty;
    public string Claim_Number { get; init; } = string.Empty;
    public string Description { get; init; } = string.Empty;

    /// <summary>
    /// Shows MatterId under Id and the description under Data, after whatever the base display
    /// adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(MatterId)
            .Data.Add(Description);
    }

    /// <summary>
    /// MatterId, __ClientId and __MatterId come from three separate columns and are kept apart;
    /// every text column goes through TryParseString with the same true flag.
    /// </summary>
    static CaseDetails_MatterData Parser(DataReaderParserContext Context)
    {
        return new CaseDetails_MatterData
        {
            MatterId = Context.TryParseLong(dcCaseDetails.Matter_Id_No),
            __ClientId = Context.TryParseLong(dcCaseDetails.__Client_Id),
            __MatterId = Context.TryParseLong(dcCaseDetails.__Matter_Id),
            Client_Display_Number = Context.TryParseString(dcCaseDetails.Client_Display_Number, true),
            Matter_Display_Number = Context.TryParseString(dcCaseDetails.Matter_Display_Number, true),
            Full = Context.TryParseString(dcCaseDetails.Full, true),
            Address = Context.TryParseString(dcCaseDetails.Address, true),
            City = Context.TryParseString(dcCaseDetails.City, true),
            State = Context.TryParseString(dcCaseDetails.State, true),
            Claim_Number = Context.TryParseString(dcCaseDetails.Claim_Number, true),
            Description = Context.TryParseString(dcCaseDetails.Description, true),
        };
    }

    /// <summary>
    /// Returns the sequence LegacyParser builds from the command and Parser, passing the
    /// cancellation token on.
    /// </summary>
    public static IAsyncEnumerable<CaseDetails_MatterData> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Command = dsCaseDetails.GetSelectAllCommand();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }

}
