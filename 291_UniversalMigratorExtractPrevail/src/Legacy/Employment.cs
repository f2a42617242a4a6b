/*
 * Maps rows of the legacy employment query into immutable Employment records and streams them to
 * callers. ListAsync joins the query text from schema constants and hands it to LegacyParser, with
 * the private Parser as the row mapper. Parser fills each declared member from one column through
 * typed helpers on the context. It also turns the semicolon-separated FILES column into a
 * de-duplicated array. The remaining members hand-write the record plumbing (text form, hash,
 * equality, copy constructor) so that every declared field, plus the base members, takes part in
 * each of them.
 */
using System.Collections.Immutable;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

/// <summary>
/// Represenst a legacy EMPLOYMENT database table row
/// </summary>
internal record Employment : EditableRecord
{
    /// <inheritdoc/>
    protected override Type EqualityContract => typeof(Employment);

    /// <summary>MatterID</summary>
    public required string MatterId { get; init; }
    /// <summary>OCCUPATION</summary>
    public required string Occupation { get; init; }
    /// <summary>TITLE</summary>
    public required string Title { get; init; }
    /// <summary>CURRENT</summary>
    public required bool IsCurrent { get; init; }
    /// <summary>SALARY</summary>
    public required string Salary { get; init; }
    /// <summary>WORKLOAD</summary>
    public required string Workload { get; init; }
    /// <summary>DURATION</summary>
    public required string Duration { get; init; }
    /// <summary>DUTIES</summary>
    public required string Duties { get; init; }
    /// <summary>DESCR</summary>
    public required string Description { get; init; }
    /// <summary>DATEFROM</summary>
    public required DateOnly? Date_From { get; init; }
    /// <summary>DATEUNTIL</summary>
    public required DateOnly? Date_Till { get; init; }
    /// <summary>EMPREQUEDATE</summary>
    public required DateOnly? Date_Requested { get; init; }
    /// <summary>EMPRECEIVEDATE</summary>
    public required DateOnly? Date_Received { get; init; }
    /// <summary>EMPSUBMITDATE</summary>
    public required DateOnly? Date_Submitted { get; init; }
    /// <summary>FILES - SEMI COLON SPLIT</summary>
    public required ImmutableArray<string> Files { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Extends the base debugger summary rather than replacing it: Occupation goes into the
        // type part and Description into the data part, added after whatever the base already
        // shows.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Occupation)
            .Data.Add(Description)
        ;
    }

    /// <summary>
    /// Maps one data row; this method only chooses which column feeds which member and which
    /// conversion helper reads it. The four audit columns at the end feed inherited members, not
    /// fields declared in this file.
    /// </summary>
    private static Employment Parser(DataReaderParserContext Context)
    {
        // Every required member declared here must appear in this initializer or the creation
        // fails to compile, so a new required property needs a matching column read here. FILES is
        // split on semicolons with empty pieces dropped, then duplicates are removed ignoring
        // case, keeping the first spelling: "a.pdf;;A.PDF;b.doc" becomes [a.pdf, b.doc].
        return new()
        {
            // ID 
            Id = Context.TryParseId(Schemas.Common.ID),
            // MatterID 
            MatterId = Context.TryParseString(Schemas.Legacy_Common.MatterID, true),
            // OCCUPATION 
            Occupation = Context.TryParseString(Schemas.Employment.OCCUPATION, true),
            // TITLE 
            Title = Context.TryParseString(Schemas.Common.TITLE, true),
            // CURRENT 
            IsCurrent = Context.TryParseBool(Schemas.Legacy_Employment.CAREERCURRENT),
            // SALARY 
            Salary = Context.TryParseString(Schemas.Employment.SALARY, true),
            // WORKLOAD 
            Workload = Context.TryParseString(Schemas.Employment.WORKLOAD, true),
            // DURATION
            Duration = Context.TryParseString(Schemas.Employment.DURATION, true),
            // DUTIES 
            Duties = Context.TryParseString(Schemas.Employment.DUTIES, true),
            // DESCR 
            Description = Context.TryParseString(Schemas.Common.DESCR, true),
            // DATEFROM 
            Date_From = Context.TryParseDateOnly(Schemas.Common.DATEFROM).OldIsNull(),
            // DATEUNTIL 
            Date_Till = Context.TryParseDateOnly(Schemas.Common.DATEUNTIL).OldIsNull(),
            // EMPREQUEDATE 
            Date_Requested = Context.TryParseDateOnly(Schemas.Employment.EMPREQUEDATE).OldIsNull(),
            // EMPRECEIVEDATE 
            Date_Received = Context.TryParseDateOnly(Schemas.Employment.EMPRECEIVEDATE).OldIsNull(),
            // EMPSUBMITDATE 
            Date_Submitted = Context.TryParseDateOnly(Schemas.Employment.EMPSUBMITDATE).OldIsNull(),
            // FILES 
            Files = Context.TryParseString(Legacy.Schemas.Common.FILES, true).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Distinct(StringComparer.InvariantCultureIgnoreCase).ToImmutableArray(),
            // ACTIVE_USER 
            Created_By = Context.TryParseCreatedBy(Schemas.Common.ACTIVE_USER),
            // AMENDEDBY 
            Updated_By = Context.TryParseUpdatedBy(Schemas.Common.AMENDEDBY),
            // CREATIONDATE
            Created_At = Context.TryParseCreatedAt(Schemas.Common.CREATIONDATE),
            // AMMENDMENTDATE 
            Updated_At = Context.TryParseUpdatedAt(Schemas.Common.AMMENDMENTDATE),
        };
    }

    /// <summary>Lists all records provided.</summary>
    /// <param name="ConnectionString">Connection string to use</param>
    /// <param name="ConnectionType">Underlying database type</param>
    /// <param name="Token">Cancellation Token</param>
    public static IAsyncEnumerable<Employment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {

        // Both parts are constants, so the full query text is joined at compile time; changing
        // either schema constant changes the statement every call runs.
        const string SelectCommand = Schemas.Query + Schemas.Legacy_Employment.Select;

        // This method awaits nothing and hands back the sequence as returned, so when the query
        // runs is left to LegacyParser and to the caller's enumeration.
        var Records = LegacyParser
            .ListAsync(
                ConnectionString: ConnectionString,
                ConnectionType: ConnectionType,
                Parser: Parser,
                Query: SelectCommand,
                Token: Token
            );

        return Records;
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        // Reproduces the record format Employment { members } by wrapping PrintMembers output in
        // braces; the space before the closing brace is added only when PrintMembers reports it
        // wrote something, which for this record is every time.
        var Builder = new StringBuilder();
        Builder.Append(nameof(Employment));
        Builder.Append(@" { ");
        if (PrintMembers(Builder))
            Builder.Append(' ');
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is written only when the base printed members, so the first own field gets no
        // stray separator; fields then follow in declaration order, e.g. MatterId = M1, Occupation
        // = Nurse.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append(nameof(MatterId));
        builder.Append(" = ");
        builder.Append(MatterId); //string
        builder.Append(", ");
        builder.Append(nameof(Occupation));
        builder.Append(" = ");
        builder.Append(Occupation); //string
        builder.Append(", ");
        builder.Append(nameof(Title));
        builder.Append(" = ");
        builder.Append(Title); //string
        builder.Append(", ");
        builder.Append(nameof(IsCurrent));
        builder.Append(" = ");
        // Booleans print as True or False.
        builder.Append(IsCurrent.ToString()); //boolean
        builder.Append(", ");
        builder.Append(nameof(Salary));
        builder.Append(" = ");
        builder.Append(Salary); //string
        builder.Append(", ");
        builder.Append(nameof(Workload));
        builder.Append(" = ");
        builder.Append(Workload); //string
        builder.Append(", ");
        builder.Append(nameof(Duration));
        builder.Append(" = ");
        builder.Append(Duration); //string
        builder.Append(", ");
        builder.Append(nameof(Duties));
        builder.Append(" = ");
        builder.Append(Duties); //string
        builder.Append(", ");
        builder.Append(nameof(Description));
        builder.Append(" = ");
        builder.Append(Description); //string
        builder.Append(", ");
        builder.Append(nameof(Date_From));
        builder.Append(" = ");
        // A null date prints as an empty string, leaving just "Date_From = ".
        builder.Append(Date_From.ToString()); //DateOnly?
        builder.Append(", ");
        builder.Append(nameof(Date_Till));
        builder.Append(" = ");
        builder.Append(Date_Till.ToString()); //DateOnly?
        builder.Append(", ");
        builder.Append(nameof(Date_Requested));
        builder.Append(" = ");
        builder.Append(Date_Requested.ToString()); //DateOnly?
        builder.Append(", ");
        builder.Append(nameof(Date_Received));
        builder.Append(" = ");
        builder.Append(Date_Received.ToString()); //DateOnly?
        builder.Append(", ");
        builder.Append(nameof(Date_Submitted));
        builder.Append(" = ");
        builder.Append(Date_Submitted.ToString()); //DateOnly?
        builder.Append(", ");
        builder.Append(nameof(Files));
        builder.Append(" = ");
        builder.Append(Files.ToString()); //ImmutableArray<string>
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // Folds each field into a running hash by multiplying the previous value and adding the
        // field hash, so field order matters and this list must stay in step with Equals. With a
        // base hash of 1 and a MatterId hash of 0, the first step gives -1521134295. Null strings
        // hash to 0 through the default comparer.
        const int Multiplier = -1521134295;
        var Hash = base.GetHashCode();
        Hash = Hash * Multiplier + EqualityComparer<String>.Default.GetHashCode(MatterId);
        Hash = Hash * Multiplier + EqualityComparer<String>.Default.GetHashCode(Occupation);
        Hash = Hash * Multiplier + EqualityComparer<String>.Default.GetHashCode(Title);
        Hash = Hash * Multiplier + EqualityComparer<Boolean>.Default.GetHashCode(IsCurrent);
        Hash = Hash * Multiplier + EqualityComparer<String>.Default.GetHashCode(Salary);
        Hash = Hash * Multiplier + EqualityComparer<String>.Default.GetHashCode(Workload);
        Hash = Hash * Multiplier + EqualityComparer<String>.Default.GetHashCode(Duration);
        Hash = Hash * Multiplier + EqualityComparer<String>.Default.GetHashCode(Duties);
        Hash = Hash * Multiplier + EqualityComparer<String>.Default.GetHashCode(Description);
        Hash = Hash * Multiplier + EqualityComparer<DateOnly?>.Default.GetHashCode(Date_From);
        Hash = Hash * Multiplier + EqualityComparer<DateOnly?>.Default.GetHashCode(Date_Till);
        Hash = Hash * Multiplier + EqualityComparer<DateOnly?>.Default.GetHashCode(Date_Requested);
        Hash = Hash * Multiplier + EqualityComparer<DateOnly?>.Default.GetHashCode(Date_Received);
        Hash = Hash * Multiplier + EqualityComparer<DateOnly?>.Default.GetHashCode(Date_Submitted);
        // ImmutableArray equality and hashing use the underlying array instance, not its elements,
        // so two records parsed separately with the same file list are unequal. A copy made by the
        // copy constructor shares the array and stays equal.
        Hash = Hash * Multiplier + EqualityComparer<ImmutableArray<string>>.Default.GetHashCode(Files);
        return Hash;
    }

    /// <inheritdoc/>
    public virtual bool Equals(Employment? other)
    => ReferenceEquals(this, other) || base.Equals(other)
&& EqualityComparer<String>.Default.Equals(MatterId, other.MatterId)
&& EqualityComparer<String>.Default.Equals(Occupation, other.Occupation)
&& EqualityComparer<String>.Default.Equals(Title, other.Title)
&& EqualityComparer<Boolean>.Default.Equals(IsCurrent, other.IsCurrent)
&& EqualityComparer<String>.Default.Equals(Salary, other.Salary)
&& EqualityComparer<String>.Default.Equals(Workload, other.Workload)
&& EqualityComparer<String>.Default.Equals(Duration, other.Duration)
&& EqualityComparer<String>.Default.Equals(Duties, other.Duties)
&& EqualityComparer<String>.Default.Equals(Description, other.Description)
&& EqualityComparer<DateOnly?>.Default.Equals(Date_From, other.Date_From)
&& EqualityComparer<DateOnly?>.Default.Equals(Date_Till, other.Date_Till)
&& EqualityComparer<DateOnly?>.Default.Equals(Date_Requested, other.Date_Requested)
&& EqualityComparer<DateOnly?>.Default.Equals(Date_Received, other.Date_Received)
&& EqualityComparer<DateOnly?>.Default.Equals(Date_Submitted, other.Date_Submitted)
&& EqualityComparer<ImmutableArray<string>>.Default.Equals(Files, other.Files)
    ;

    /// <summary>
    /// Copy constructor behind with expressions. SetsRequiredMembers tells the compiler that every
    /// required member is assigned here, so no initializer is demanded. Each new field must be
    /// copied here too, or a with copy would leave it at its default.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected Employment(Employment original)
        : base(original)
    {
        MatterId = original.MatterId;
        Occupation = original.Occupation;
        Title = original.Title;
        IsCurrent = original.IsCurrent;
        Salary = original.Salary;
        Workload = original.Workload;
        Duration = original.Duration;
        Duties = original.Duties;
        Description = original.Description;
        Date_From = original.Date_From;
        Date_Till = original.Date_Till;
        Date_Requested = original.Date_Requested;
        Date_Received = original.Date_Received;
        Date_Submitted = original.Date_Submitted;
        Files = original.Files;
    }

    /// <summary>
    /// Declaring the copy constructor removes the implicit parameterless one, so this is needed for
    /// the new() in Parser.
    /// </summary>
    public Employment()
    {
    }
}
