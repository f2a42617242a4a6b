using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelroDex.Legacy;

/// <summary>
///     Contacts
/// </summary>
internal record Contact : LegacyRecord<long>
{
    #region Properties

    /// <summary>
    ///     Contact Type
    /// </summary>
    public required long ContactTypeId { get; init; }

    /// <summary>
    ///     Contact Category
    /// </summary>
    public required long ContactCategoryId { get; init; }

    /// <summary>
    ///     Entity Type
    /// </summary>
    public required long EntityTypeId { get; init; }

    /// <summary>
    ///     Full Name
    /// </summary>
    public required String FullName { get; init; }

    /// <summary>
    ///     Display Number
    /// </summary>
    public required String DisplayNumber { get; init; }

    /// <summary>
    ///     Notes
    /// </summary>
    public required String Notes { get; init; }

    /// <summary>
    ///     Identity Number
    /// </summary>
    public required String IdentityNumber { get; init; }

    /// <summary>
    ///     Tax Number
    /// </summary>
    public required String TaxNumber { get; init; }

    /// <summary>
    ///     Birth Day
    /// </summary>
    public required Int64? Birth_Day { get; init; }

    /// <summary>
    ///     Birth Month
    /// </summary>
    public required Int64? Birth_Month { get; init; }

    /// <summary>
    ///     Created by
    /// </summary>
    public required Int64? Created_By { get; init; }

    /// <summary>
    ///     Updated by
    /// </summary>
    public required Int64? Updated_By { get; init; }

    /// <summary>
    ///     Created at
    /// </summary>
    public required DateTime Created_At { get; init; }

    /// <summary>
    ///     Updated at
    /// </summary>
    public required DateTime Updated_At { get; init; }

    #endregion

    #region Methods

    /// <summary>
    /// Shows the full name after the base display data when the record is inspected in the
    /// debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);

    /// <summary>
    /// Created_By and Updated_By are read here and then named again when resolving Created_At and
    /// Updated_At, so the creator and updater columns must be in the query. Birth_Day and
    /// Birth_Month pass through ZeroIsNull, so a stored day or month of 0 becomes null instead of a
    /// real value. For example, a row with day 0 and month 7 yields a null day and 7. FullName,
    /// DisplayNumber, Notes, IdentityNumber and TaxNumber are all read with the same true flag.
    /// </summary>
    private static Contact Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.RecordId(nameof(Id)),
        ContactTypeId = Context.TryParseLong(nameof(ContactTypeId)),
        EntityTypeId = Context.TryParseLong(nameof(EntityTypeId)),
        ContactCategoryId = Context.TryParseLong(nameof(ContactCategoryId)),
        FullName = Context.TryParseString(nameof(FullName), true),
        DisplayNumber = Context.TryParseString(nameof(DisplayNumber), true),
        Notes = Context.TryParseString(nameof(Notes), true),
        IdentityNumber = Context.TryParseString(nameof(IdentityNumber), true),
        TaxNumber = Context.TryParseString(nameof(TaxNumber), true),
        Birth_Day = Context.TryParseLong(nameof(Birth_Day)).ZeroIsNull(),
        Birth_Month = Context.TryParseLong(nameof(Birth_Month)).ZeroIsNull(),
        Created_By = Context.TryParseLong(nameof(Created_By)),
        Updated_By = Context.TryParseLong(nameof(Updated_By)),
        Created_At = Context.CreatedByDateTime(nameof(Created_At), nameof(Created_By)),
        Updated_At = Context.UpdatedByDateTime(nameof(Updated_At), nameof(Updated_By))
    };

    /// <summary>
    ///     Fetches the data asynchronously
    /// </summary>
    /// <param name="ConnectionString">Connection string to the data source</param>
    /// <param name="ConnectionType">Type of the database connection</param>
    /// <param name="Token">Cancellation token object</param>
    /// <returns>
    ///     An async collection of the requested data type.
    /// </returns>
    public static IAsyncEnumerable<Contact> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Every column is named after a property via nameof, so renaming a property changes the
        // SQL. Each name the parser reads must appear in this list, including Created_By and
        // Updated_By, which the timestamp resolution depends on.
        String query = $"""
                        SELECT
                            {nameof(Id)},
                            {nameof(ContactTypeId)} ,
                            {nameof(EntityTypeId)} ,
                            {nameof(ContactCategoryId)},
                            {nameof(FullName)},
                            {nameof(DisplayNumber)},
                            {nameof(Notes)},
                            {nameof(IdentityNumber)},
                            {nameof(TaxNumber)},
                            {nameof(Birth_Day)},
                            {nameof(Birth_Month)},
                            {nameof(Created_By)},
                            {nameof(Updated_By)},
                            {nameof(Created_At)},
                            {nameof(Updated_At)}
                        FROM
                            contact
                        """;

        // Rows are parsed one at a time as the caller enumerates, and the token is passed through
        // to the read.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }

    #endregion
}
