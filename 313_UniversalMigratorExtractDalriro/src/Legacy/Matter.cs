using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dalriro.Legacy;
    
/// <summary>
/// Represents a single <see cref="Matter"/>.
/// </summary>
internal record Matter
    : LegacyRecord<long>
{

    #region Properties

    /// <summary>
    /// Gets the <see cref="Stage.ObjectId"/> of this <see cref="Matter"/>.
    /// </summary>
    public required long? Stage_Id { get; init; }

    /// <summary>
    /// Gets the <see cref="Client.ObjectId"/> of this <see cref="Matter"/>.
    /// </summary>
    public required long? Client_Id { get; init; }

    /// <summary>
    /// Gets the <see cref="Contact.ObjectId"/> of this <see cref="Matter"/>.
    /// </summary>
    public required long? Contact_Id { get; init; }

    /// <inheritdoc cref="EmployeeCurrency.ObjectId" />
    public required long? Currency_Id { get; init; }

    /// <inheritdoc cref="Department.ObjectId" />
    public required long? Department_Id { get; init; }

    /// <inheritdoc cref="Office.ObjectId" />
    public required long? Office_Id { get; init; }

    /// <inheritdoc cref="Subgroup.ObjectId" />
    public required long? Practice_Area_Id { get; init; }

    /// <inheritdoc cref="Person.Note" />
    public required string Note { get; init; }

    /// <inheritdoc cref="IndustrySector.ReferenceCode" />
    public required string ReferenceCode { get; init; }

    /// <summary>
    /// Gets the user defined name of this <see cref="Matter"/>.
    /// </summary>
    public required string Name { get; init; }

    /// <summary>
    /// Gets the user defined description of this <see cref="Matter"/>.
    /// </summary>
    public required string Description { get; init; }

    // matter
    /// <summary>
    /// Gets the [Custom_Matter_WorkType] of this <see cref="Matter"/>.
    /// </summary>
    public required string Custom_Matter_WorkType { get; init; }

    // matter
    /// <summary>
    /// Gets the [CustomFieldXML] of this <see cref="Matter"/>.
    /// </summary>
    public required string CustomFieldXML { get; init; }

    // matter
    /// <summary>
    /// Gets the [Custom_Matter_IsBillable] of this <see cref="Matter"/>.
    /// </summary>
    public required bool Custom_Matter_IsBillable { get; init; }

    // matter
    /// <summary>
    /// Gets the closing date of this <see cref="Matter"/>.
    /// </summary>
    public required DateTime? Closed_At { get; init; }
    
    // matter
    /// <summary>
    /// Gets the opening date of this <see cref="Matter"/>.
    /// </summary>
    public required DateTime? Opened_At { get; init; }

    /// <inheritdoc cref="Client.CreatedAt" />
    public required DateTime? Created_At { get; init; }

    /// <inheritdoc cref="Timekeeper.UpdatedAt" />
    public required DateTime? Updated_At { get; init; }

    #endregion
    
    #region Operations

    /// <inheritdoc cref="LegacyRecord{T}.GetDebuggerDisplayBuilder(DisplayBuilder)" />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(
            ReferenceCode,
            Description
        )
        .Postfix.AddExpression(Client_Id, @"ClientID")
        .Postfix.AddExpression(Contact_Id, @"ContactID")
        ;

    /// <summary>
    /// Returns a new <see cref="Matter"/> instance based upon the specified
    /// <see cref="DataReaderParserContext"/>.
    /// </summary>
    /// <param name="Context"><see cref="DataReaderParserContext"/> instance.
    /// </param>
    /// <returns>A new <see cref="Matter"/> instance.</returns>
    private static Matter Parser(
        DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id(@"matterid"),
            Stage_Id = Context.TryParseLong(@"StageId"),
            Client_Id = Context.TryParseLong(@"ClientID"),
            Contact_Id = Context.TryParseLong(@"ContactID"),
            Currency_Id = Context.TryParseLong(@"CurrencyId"),
            Department_Id = Context.TryParseLong(@"DepartmentId"),
            Office_Id = Context.TryParseLong(@"OfficeId"),
            Practice_Area_Id = Context.TryParseLong(@"SubGroupId"),
            Note = Context.TryParseString(@"Comments", NullOnEmpty: true),
            ReferenceCode = Context.ReferenceCode(@"ReferenceCode"),
            Name = Context.Name(@"Name"),
            Description = Context.Description(@"Description"),
            CustomFieldXML = Context.CustomFieldXML(@"CustomFieldXML"),
            Custom_Matter_WorkType = Context.TryParseString(@"Custom_Matter_WorkType", NullOnEmpty: true),
            Custom_Matter_IsBillable = Context.TryParseBool(@"Custom_Matter_IsBillable"),
            Closed_At = Context.TryParseDateTime(@"ClosedDate").OldIsNull(),
            Opened_At = Context.TryParseDateTime(@"OpenDate").OldIsNull(),
            Created_At = Context.Created_At(@"CreateDateTime"),
            Updated_At = Context.Updated_At(@"ModifyDateTime"),
        };

    /// <summary>
    /// Iterates through every <see cref="Matter"/> defined within
    /// the source.
    /// </summary>
    /// <param name="ConnectionString">Connection string.</param>
    /// <param name="ConnectionType"><see cref="DatabaseConnectionType">Database
    /// provider</see>.</param>
    /// <param name="Token">Optional <see cref="CancellationToken" />
    /// (defaults to <see cref="CancellationToken.None" />).</param>
    /// <returns>A new asynchronous sequence of <see cref="Matter"/>
    /// values.</returns>
    public static IAsyncEnumerable<Matter> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Columns are aliased only where needed. The Custom_Matter_* and CustomFieldXML columns
        // are qualified with the matter table name, and the parser reads them by their bare names.
        // Row zero, confidential rows and the rows matched by the template subquery are all
        // excluded. The subquery requires both Description and Name to match, so a row matching
        // only one of them is kept.
        var commandText = """
            select distinct
              matterid
            , StageId
            , ClientID
            , ContactID
            , CurrencyId
            , DepartmentId
            , OfficeId
            , SubGroupId
            , Comments
            , ReferenceCode
            , Name
            , Description
            , matter.[Custom_Matter_WorkType]
            , matter.[CustomFieldXML]
            , matter.[Custom_Matter_IsBillable]
            , ClosedDate
            , OpenDate
            , CreateDateTime
            , ModifyDateTime
            from Matter
            where MatterId != 0 and ConfidentialityFlag = 0
            and matterid not in (
              select matterid from Matter where Description = 'Template' and Name = '$DEMO_TEMPLATE_NAME'

             )
            order by MatterId asc
            """;

        // Invokes method overload.
        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            commandText,
            Token);
    }

    #endregion

    #region Object

    /// <inheritdoc />
    public override string ToString()
    {
        var builder = new StringBuilder();

        // The output has the form "Matter { Stage_Id = 4, Client_Id = 12, ... Updated_At = ... }",
        // with the fields in declaration order after any base members.
        builder.Append(nameof(Matter));
        builder.Append(@" { ");

        // PrintMembers always returns true, so the space before the closing brace is always
        // appended.
        if (PrintMembers(builder))
            builder.Append(@" ");

        builder.Append(@"}");

        return builder.ToString();
    }

    #endregion
    
    #region DisplayRecord
    
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Ensures base handling occurs...
        if (base.PrintMembers(builder))
            builder.Append(@", ");

        // Each nullable id prints as an empty value when null, because Nullable<T>.ToString()
        // returns an empty string. For example, a null Contact_Id renders as "Contact_Id = ".
        builder.Append(nameof(Stage_Id));
        builder.Append(@" = ");
        builder.Append(Stage_Id.ToString());

        builder.Append(@", ");

        builder.Append(nameof(Client_Id));
        builder.Append(@" = ");
        builder.Append(Client_Id.ToString());

        builder.Append(@", ");

        builder.Append(nameof(Contact_Id));
        builder.Append(@" = ");
        builder.Append(Contact_Id.ToString());

        builder.Append(@", ");

        builder.Append(nameof(Currency_Id));
        builder.Append(@" = ");
        builder.Append(Currency_Id.ToString());

        builder.Append(@", ");

        builder.Append(nameof(Department_Id));
        builder.Append(@" = ");
        builder.Append(Department_Id.ToString());

        builder.Append(@", ");

        builder.Append(nameof(Office_Id));
        builder.Append(@" = ");
        builder.Append(Office_Id.ToString());

        builder.Append(@", ");

        builder.Append(nameof(Practice_Area_Id));
        builder.Append(@" = ");
        builder.Append(Practice_Area_Id.ToString());

        builder.Append(@", ");

        // Note and Custom_Matter_WorkType are read with NullOnEmpty and can therefore be null.
        // Appending a null string adds nothing, so the label is followed by a blank value.
        builder.Append(nameof(Note));
        builder.Append(@" = ");
        builder.Append(Note);

        builder.Append(@", ");

        builder.Append(nameof(ReferenceCode));
        builder.Append(@" = ");
        builder.Append(ReferenceCode);

        builder.Append(@", ");

        builder.Append(nameof(Name));
        builder.Append(@" = ");
        builder.Append(Name);

        builder.Append(@", ");

        builder.Append(nameof(Description));
        builder.Append(@" = ");
        builder.Append(Description);

        builder.Append(@", ");

        builder.Append(nameof(Custom_Matter_WorkType));
        builder.Append(@" = ");
        builder.Append(Custom_Matter_WorkType);

        builder.Append(@", ");

        // CustomFieldXML is written unescaped, so any markup it contains appears verbatim in the
        // output.
        builder.Append(nameof(CustomFieldXML));
        builder.Append(@" = ");
        builder.Append(CustomFieldXML);

        builder.Append(@", ");

        builder.Append(nameof(Custom_Matter_IsBillable));
        builder.Append(@" = ");
        builder.Append(Custom_Matter_IsBillable.ToString());

        builder.Append(@", ");

        // Closed_At and Opened_At go through OldIsNull() when parsed, so a value filtered out
        // there prints as an empty string. DateTime.ToString() uses the current culture, so the
        // printed text varies with the machine settings.
        builder.Append(nameof(Closed_At));
        builder.Append(@" = ");
        builder.Append(Closed_At.ToString());

        builder.Append(@", ");

        builder.Append(nameof(Opened_At));
        builder.Append(@" = ");
        builder.Append(Opened_At.ToString());

        builder.Append(@", ");

        builder.Append(nameof(Created_At));
        builder.Append(@" = ");
        builder.Append(Created_At.ToString());

        builder.Append(@", ");

        builder.Append(nameof(Updated_At));
        builder.Append(@" = ");
        builder.Append(Updated_At.ToString());

        return true;
    }
    
    #endregion
}
