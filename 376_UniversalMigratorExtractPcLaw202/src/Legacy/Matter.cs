using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

record Matter : LegacyRecord<long>
{
    /// <summary>
    /// The user responsible for the matter
    /// </summary>
    public required long? Responsible_User_Id { get; init; }

    /// <summary>
    /// The user assigned ot the matter
    /// </summary>
    public required long? Assigned_User_Id { get; init; }

    /// <summary>
    /// The user acting as secretary to the matter (or null)
    /// </summary>
    public required long? Secretary_UserLogin_Id { get; init; }

    /// <summary>
    /// Status of the matter (active or closed)
    /// </summary>
    public required RecordStatus Status { get; init; }

    /// <summary>
    /// The client which owns the matter
    /// </summary>
    public required long ClientId { get; init; }

    /// <summary>
    /// A free-form matter display number
    /// </summary>
    public required string Display_Number { get; init; }

    /// <summary>
    /// The date the matter was opened (or null)
    /// </summary>
    public required DateOnly?  Opened_At { get; init; }

    /// <summary>
    /// The date the matter should be destroyed (or null)
    /// </summary>
    public required DateOnly?  Destroy_At { get; init; }

    /// <summary>
    /// Free-form matter storage location information
    /// </summary>
    public required string CrossReference { get; init; }


    /// <summary>
    /// Free-form court number information
    /// </summary>
    public required string CourtNumber { get; init; }


    /// <summary>
    /// Matter summary
    /// </summary>
    public required string Description { get; init; }



    /// <summary>
    /// Physical (file storage) location of the matter
    /// </summary>
    public required string Location { get; init; }



    /// <summary>
    /// Path to matter documents within the firm's document handling system
    /// </summary>
    public required string DocumentPath { get; init; }



    /// <summary>
    /// The practice area the matter is coded as
    /// </summary>
    public required long? PracticeArea { get; init; }


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Description);

    /// <summary>
    /// This builds one Matter from the current reader row. Status and Display_Number are read
    /// before anything else so the cleanup of closed matters can be applied before the record is
    /// created.
    /// </summary>
    static Matter Parser(DataReaderParserContext Context)
    {
        var Status = PcLawParser.TryParseRecordStatus(Context, Resources.Status);
        var Display_Number = Context.TryParseString(Resources.Display_Number);
        // Only non-active matters are cleaned, and only when the second character is '*'; active
        // matters keep their display number exactly as stored. The length check must come first so
        // that empty or one-character numbers are never indexed.
        if (Status != RecordStatus.Active && Display_Number.Length >= 2 && Display_Number[1] == '*')
        {
            // This drops both the first character and the '*'. For example, "X*1234" becomes
            // "1234".
            Display_Number = Display_Number.Substring(2);
            if (Display_Number.EndsWith(Resources.FancyHyphen))
            {
                // This cuts the last two characters whenever the text ends with the FancyHyphen
                // resource. The cut length is fixed, so it matches the marker only if that
                // resource is two characters long.
                Display_Number = Display_Number[..^2];
            }

            // Trimming runs last, so spaces exposed by removing the prefix or the marker are also
            // removed.
            Display_Number = Display_Number.TrimSafe();
        }

        return new()
        {
            Status = Status!,
            Display_Number = Display_Number,
            Id = Context.TryParseLong(Resources.Id),
            Responsible_User_Id = Context.TryParseLong(Resources.Responsible_User_Id).ZeroIsNull(),
            Secretary_UserLogin_Id = Context.TryParseLong(Resources.Secretary_UserLogin_Id).ZeroIsNull(),
            Assigned_User_Id = Context.TryParseLong(Resources.Assigned_User_Id).ZeroIsNull(),
            PracticeArea = Context.TryParseLong(Resources.PracticeArea),
            ClientId = Context.TryParseLong(Resources.ClientId),
            Opened_At = PcLawParser.TryParsePcLawDate(Context, Resources.Opened_At),
            Destroy_At = PcLawParser.TryParsePcLawDate(Context, Resources.Destroy_At),
            Location = Context.TryParseString(Resources.Location),
            CrossReference = Context.TryParseString(Resources.CrossReference),
            CourtNumber = Context.TryParseString(Resources.CourtNumber),
            Description = Context.TryParseString(Resources.Description),
            DocumentPath = Context.TryParseString(Resources.DocumentPath),
        };
    }

    /// <summary>
    /// This streams matters as they are read rather than loading them all at once, and the token
    /// cancels the read.
    /// </summary>
    public static IAsyncEnumerable<Matter> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var CommandText = Resources.Matter_ListAsyncCommand;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }
}
