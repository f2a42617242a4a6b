using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
///     <para>A contact's address</para>
/// </summary>
internal record ContactPostalAddress: AuditRecord {
    /// <summary>
    ///     <para>Identifier of parent contact</para>
    /// </summary>
    public required string ContactId { get; init; }

    /// <summary>
    ///     <para>Contact Address type.</para>
    /// </summary>
    public required string Type { get; init; }

    /// <summary>
    ///     <para>Is this the primary address for the contact</para>
    /// </summary>
    public required bool IsDefault { get; init; }

    /// <summary>
    ///     <para>Salutation</para>
    /// </summary>
    public required string Salutation { get; init; }

    /// <summary>
    ///     <para>Company Name</para>
    /// </summary>
    public required string Company { get; init; }

    /// <summary>
    ///     <para>Address Line 1</para>
    /// </summary>
    public required string Street1 { get; init; }

    /// <summary>
    ///     <para>Address Line 2</para>
    /// </summary>
    public required string Street2 { get; init; }

    /// <summary>
    ///     <para>City</para>
    /// </summary>
    public required string City { get; init; }

    /// <summary>
    ///     <para>Region</para>
    /// </summary>
    public required string Region { get; init; }

    /// <summary>
    ///     <para>Postal Code</para>
    /// </summary>
    public required string PostalCode { get; init; }

    /// <summary>
    ///     <para>County</para>
    /// </summary>
    public required string County { get; init; }

    /// <summary>
    ///     <para>Country</para>
    /// </summary>
    public required string Country { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Street1);

    private static ContactPostalAddress Parser(DataReaderParserContext Context) => new() {
        Id = Context.Id(),
        ContactId = Context.TryParseString(Names.Columns.ContactId, true),
        Type = Context.TryParseString(Names.Columns.ContactPostalAddressTypeId, true),
        IsDefault = Context.TryParseBoolYN(Names.Columns.IsDefault),
        Salutation = Context.TryParseString(Names.Columns.Salutation, true),
        Company = Context.TryParseString(Names.Columns.Company, true),
        Street1 = Context.TryParseString(Names.Columns.Street1, true),
        Street2 = Context.TryParseString(Names.Columns.Street2, true),
        City = Context.TryParseString(Names.Columns.City, true),
        Region = Context.TryParseString(Names.Columns.Region, true),
        PostalCode = Context.TryParseString(Names.Columns.PostalCode, true),
        County = Context.TryParseString(Names.Columns.County, true),
        Country = Context.TryParseString(Names.Columns.Country, true),
        Created_At = Context.Created_At(),
        Updated_At = Context.Updated_At(),
        Created_By_StaffId = Context.Created_By_StaffId(),
        Updated_By_StaffId = Context.Updated_By_StaffId(),
    };

    /// <summary>
    ///     <para>
    ///         Reads all records from
    ///         <c>ContactPostalAddresses</c>
    ///         table.
    ///     </para>
    /// </summary>
    /// <param name="ConnectionString">
    ///     <para>Database connection string.</para>
    /// </param>
    /// <param name="ConnectionType">
    ///     <para>Database provider to use for database connection.</para>
    /// </param>
    public static IAsyncEnumerable<ContactPostalAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
#if DEBUG
        const string sql = $"SELECT [Id], [ContactId], [ContactPostalAddressTypeId], [IsDefault], [Salutation], [Company], [Street1], [Street2], [City], [Region], [PostalCode], [County], [Country], [Created_At], [Updated_At], [Created_By_StaffId], [Updated_By_StaffId] FROM [ContactPostalAddresses] ORDER BY [ContactId] DESC, [IsDefault] DESC";
        Debug.WriteLine(sql, nameof(ContactPostalAddress));
        return LegacyParser.ListAsync<ContactPostalAddress>(ConnectionString, ConnectionType, Parser, sql, Token);
#else
        return LegacyParser.ListAsync<ContactPostalAddress>(ConnectionString, ConnectionType, Parser, "SELECT [Id], [ContactId], [ContactPostalAddressTypeId], [IsDefault], [Salutation], [Company], [Street1], [Street2], [City], [Region], [PostalCode], [County], [Country], [Created_At], [Updated_At], [Created_By_StaffId], [Updated_By_StaffId] FROM [ContactPostalAddresses] ORDER BY [ContactId] DESC, [IsDefault] DESC", Token);
#endif
    }
}
