/*
 * Reads the rows of the Communication table (calls, emails and printed items) into immutable
 * records. ListAsync builds a select that trims each column, cuts Type down to its first
 * character, and casts Date_Local to datetime and Duration to time. Each column gets a
 * "Communication_Safe_" alias, and the query goes to LegacyParser.ListAsync with Parser. Parser
 * reads the row back by alias and turns the one-letter Type into a CommunicationType through
 * CommunicationTypes.Parse. Rows are ordered by Id ascending. ToString and PrintMembers give a
 * text form that lists every column after the base members.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Storage;
using Storage.Legacy;

/// <summary>
///     Contains call, email, and printed communication records.
/// </summary>
internal record Communication : LegacyRecord<Int64>
{
    /// <summary>
    /// Each alias read here must equal an alias produced by the ListAsync query. Date_Local is read
    /// from the plain alias; its time of day comes from the one suffixed with DateTime only where the
    /// result has that column, which the query does not select.
    /// </summary>
    private static Communication Parser(DataReaderParserContext Context)
        => new()
        {
            Id                       = Context.TryParseLong($"{nameof(Communication)}_Safe_{nameof(Id)}"),
            Type                     = CommunicationTypes.Parse(Context.TryParseString($"{nameof(Communication)}_Safe_{nameof(Type)}", true)),
            // The query selects no Communication_Safe_Date_Local_DateTime column, so it is read only where the result has one.
            Date_Local               = !Context.ColumnNames.Contains($"{nameof(Communication)}_Safe_{nameof(Date_Local)}_{nameof(DateTime)}") ? Context.TryParseDateTime($"{nameof(Communication)}_Safe_{nameof(Date_Local)}") : Context.TryParseDateTime($"{nameof(Communication)}_Safe_{nameof(Date_Local)}",
                                                                $"{nameof(Communication)}_Safe_{nameof(Date_Local)}_{nameof(DateTime)}"),
            Duration                 = Context.TryParseTimeSpan($"{nameof(Communication)}_Safe_{nameof(Duration)}"),
            Matter_ReferenceCode     = Context.TryParseString($"{nameof(Communication)}_Safe_{nameof(Matter_ReferenceCode)}", true),
            RelatedParty             = Context.TryParseString($"{nameof(Communication)}_Safe_{nameof(RelatedParty)}", true),
            UserId                   = Context.TryParseString($"{nameof(Communication)}_Safe_{nameof(UserId)}", true),
            Direction                = Context.TryParseString($"{nameof(Communication)}_Safe_{nameof(Direction)}", true),
            Subject                  = Context.TryParseString($"{nameof(Communication)}_Safe_{nameof(Subject)}", true),
            Description              = Context.TryParseString($"{nameof(Communication)}_Safe_{nameof(Description)}", true),
            Email_Body               = Context.TryParseString($"{nameof(Communication)}_Safe_{nameof(Email_Body)}", true),
            Email_To                 = Context.TryParseString($"{nameof(Communication)}_Safe_{nameof(Email_To)}", true),
            Email_From               = Context.TryParseString($"{nameof(Communication)}_Safe_{nameof(Email_From)}", true),
            Email_CC                 = Context.TryParseString($"{nameof(Communication)}_Safe_{nameof(Email_CC)}", true),
            Email_BCC                = Context.TryParseString($"{nameof(Communication)}_Safe_{nameof(Email_BCC)}", true),
            Phone_No                 = Context.TryParseString($"{nameof(Communication)}_Safe_{nameof(Phone_No)}", true)
        };

    /// <summary>
    ///     Communication type
    /// </summary>
    public required CommunicationType Type { get; init; }

    /// <summary>
    ///     Communication date (local time zone).
    /// </summary>
    public required DateTime Date_Local { get; init; }

    /// <summary>
    ///     Duration of telephone communication.
    /// </summary>
    public required TimeSpan Duration { get; init; }

    /// <summary>
    ///     <see cref="Matter.ReferenceCode"/>
    /// </summary>
    public required String Matter_ReferenceCode { get; init; }

    /// <summary>
    ///     <see cref="Contact.ContactId"/>
    /// </summary>
    public required String RelatedParty { get; init; }

    /// <summary>
    ///     <see cref="Staff.UserIdentifier"/>
    /// </summary>
    public required String UserId { get; init; }

    /// <summary>
    ///     Always blank.
    /// </summary>
    public required String Direction { get; init; }

    /// <summary>
    ///     Email header subject value.
    /// </summary>
    public required String Subject { get; init; }

    /// <summary>
    ///     Phone or printed communication description.
    /// </summary>
    public required String Description { get; init; }

    /// <summary>
    ///     Email body.
    /// </summary>
    public required String Email_Body { get; init; }

    /// <summary>
    ///     Email destination.
    /// </summary>
    public required String Email_To { get; init; }

    /// <summary>
    ///     Email address of sender.
    /// </summary>
    public required String Email_From { get; init; }

    /// <summary>
    ///     Email header CC value.
    /// </summary>
    public required String Email_CC { get; init; }

    /// <summary>
    ///     Email header BCC value.
    /// </summary>
    public required String Email_BCC { get; init; }

    /// <summary>
    ///     Off-system telephone number.
    /// </summary>
    public required String Phone_No { get; init; }

    /// <summary>
    /// Builds on the base display: Description becomes the data part and Matter_ReferenceCode the
    /// postfix, so an entry can be spotted by its text and its matter.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description)
               .Postfix.Add(Matter_ReferenceCode);

    /// <summary>
    ///     Loads all of the records in <see cref="Communication"/> table.
    /// </summary>
    public static IAsyncEnumerable<Communication> ListAsync(String ConnectionString,
                                                            DatabaseConnectionType ConnectionType,
                                                            CancellationToken Token = default)
    {
        // As in the other legacy records, each nameof is both the source column name and the alias
        // suffix, so a property rename changes the column queried. The Type value is trimmed and
        // then cut by left(..., 1), so a stored " Tx " arrives as "T". That single letter is what
        // CommunicationTypes.Parse matches. Date_Local and Duration are cast before trimming and
        // come back under their plain aliases. No "_DateTime" alias is selected, so Parser takes
        // its single-column date path.
        String query= $"""
                       select      trim({nameof(LegacyRecord<>.Id)}) as {nameof(Communication)}_Safe_{nameof(Id)}
                                 , left(trim({nameof(Type)})
                                       , 1) as {nameof(Communication)}_Safe_{nameof(Type)}
                                 , trim(cast({nameof(Date_Local)} as datetime)) as {nameof(Communication)}_Safe_{nameof(Date_Local)}
                                 , trim(cast({nameof(Duration)} as time)) as {nameof(Communication)}_Safe_{nameof(Duration)}
                                 , trim({nameof(Matter_ReferenceCode)}) as {nameof(Communication)}_Safe_{nameof(Matter_ReferenceCode)}
                                 , trim({nameof(RelatedParty)}) as {nameof(Communication)}_Safe_{nameof(RelatedParty)}
                                 , trim({nameof(UserId)}) as {nameof(Communication)}_Safe_{nameof(UserId)}
                                 , trim({nameof(Direction)}) as {nameof(Communication)}_Safe_{nameof(Direction)}
                                 , trim({nameof(Subject)}) as {nameof(Communication)}_Safe_{nameof(Subject)}
                                 , trim({nameof(Description)}) as {nameof(Communication)}_Safe_{nameof(Description)}
                                 , trim({nameof(Email_Body)}) as {nameof(Communication)}_Safe_{nameof(Email_Body)}
                                 , trim({nameof(Email_To)}) as {nameof(Communication)}_Safe_{nameof(Email_To)}
                                 , trim({nameof(Email_From)}) as {nameof(Communication)}_Safe_{nameof(Email_From)}
                                 , trim({nameof(Email_CC)}) as {nameof(Communication)}_Safe_{nameof(Email_CC)}
                                 , trim({nameof(Email_BCC)}) as {nameof(Communication)}_Safe_{nameof(Email_BCC)}
                                 , trim({nameof(Phone_No)}) as {nameof(Communication)}_Safe_{nameof(Phone_No)}
                       from        {nameof(Communication)}
                       order by    {nameof(Communication)}_Safe_{nameof(Id)} asc
                       """;
        // Parser is passed as the row-mapping delegate; the connection details and Token go
        // through unchanged.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }

    /// <inheritdoc />
    public override String ToString()
    {
        StringBuilder builder = new();
        builder.Append(value: $"{nameof(Communication)} ");
        builder.Append(value: '{');
        // PrintMembers here always returns true, so the closing brace is always preceded by a
        // space, as in "Communication { ... ,Phone_No = x }".
        if (PrintMembers(builder)) { builder.Append(value: ' '); }
        builder.Append(value: '}');
        return builder.ToString();
    }

    /// <inheritdoc />
    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // The " ," separator is added only when the base printed members. The separator puts the
        // space before the comma, as in "Type = UnknownE ,Date_Local = ...".
        if (base.PrintMembers(builder)) { builder.Append(value: " ,"); }
        builder.Append(value: $"{nameof(Type)} = ");
        // An enum's ToString gives the member name, so a row whose code was "e" prints as
        // UnknownE, and an unmatched code prints as Unknown.
        builder.Append(Type.ToString());
        builder.Append(value: $" ,{nameof(Date_Local)} = ");
        // DateTime.ToString() with no format uses the current culture, so this part of the text
        // differs between machines with different culture settings.
        builder.Append(Date_Local.ToString());
        builder.Append(value: $" ,{nameof(Duration)} = ");
        // TimeSpan.ToString() uses the constant "c" form, so a five-and-a-half-minute call prints
        // as 00:05:30, and a span of one day or more gains a day part, as in 1.02:00:00.
        builder.Append(Duration.ToString());
        builder.Append(value: $" ,{nameof(Matter_ReferenceCode)} = ");
        builder.Append(Matter_ReferenceCode);
        builder.Append(value: $" ,{nameof(RelatedParty)} = ");
        builder.Append(RelatedParty);
        builder.Append(value: $" ,{nameof(UserId)} = ");
        builder.Append(UserId);
        builder.Append(value: $" ,{nameof(Direction)} = ");
        builder.Append(Direction);
        builder.Append(value: $" ,{nameof(Subject)} = ");
        builder.Append(Subject);
        builder.Append(value: $" ,{nameof(Description)} = ");
        builder.Append(Description);
        builder.Append(value: $" ,{nameof(Email_Body)} = ");
        builder.Append(Email_Body);
        builder.Append(value: $" ,{nameof(Email_To)} = ");
        builder.Append(Email_To);
        builder.Append(value: $" ,{nameof(Email_From)} = ");
        builder.Append(Email_From);
        builder.Append(value: $" ,{nameof(Email_CC)} = ");
        builder.Append(Email_CC);
        builder.Append(value: $" ,{nameof(Email_BCC)} = ");
        builder.Append(Email_BCC);
        builder.Append(value: $" ,{nameof(Phone_No)} = ");
        builder.Append(Phone_No);
        return true;
    }
}
