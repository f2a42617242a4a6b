using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
///     <para>A contact's phone number.</para>
/// </summary>
internal record ContactPhoneAddress: AuditRecord {
    /// <summary>
    ///     <para>Identifier of parent contact</para>
    /// </summary>
    public required string ContactId { get; init; }

    /// <summary>
    ///     <para>Type of phone number</para>
    /// </summary>
    public required string Type { get; init; }

    /// <summary>
    ///     <para>Define how to order these phones inside phone list.</para>
    /// </summary>
    public required long DisplayOrder { get; init; }

    /// <summary>
    ///     <para>Contact Phone Number</para>
    /// </summary>
    public required string Number { get; init; }

    /// <summary>
    ///     <para>Contact Extension</para>
    /// </summary>
    public required string Extension { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add([Number, Extension]);

    private static ContactPhoneAddress Parser(DataReaderParserContext Context) => new() {
        Id = Context.Id(),
        ContactId = Context.TryParseString(Names.Columns.ContactId, true),
        Type = Context.TryParseString(Names.Columns.ContactPhoneAddressTypeId, true),
        DisplayOrder = Context.TryParseLong(Names.Columns.DisplayOrder),
        Number = Context.TryParseString(Names.Columns.Number, true),
        Extension = Context.TryParseString(Names.Columns.Extension, true),
        Created_At = Context.Created_At(),
        Updated_At = Context.Updated_At(),
        Created_By_StaffId = Context.Created_By_StaffId(),
        Updated_By_StaffId = Context.Updated_By_StaffId(),
    };

    /// <summary>
    ///     <para>
    ///         Reads all records from
    ///         <c>ContactPhoneAddresses</c>
    ///         table.
    ///     </para>
    /// </summary>
    /// <param name="ConnectionString">
    ///     <para>Database connection string.</para>
    /// </param>
    /// <param name="ConnectionType">
    ///     <para>Database provider to use for database connection.</para>
    /// </param>
    public static IAsyncEnumerable<ContactPhoneAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
#if DEBUG
        const string sql = $"SELECT [Id], [ContactId], [ContactPhoneAddressTypeId], [DisplayOrder], [Number], [Extension], [Created_At], [Updated_At], [Created_By_StaffId], [Updated_By_StaffId] FROM [ContactPhoneAddresses] ORDER BY [ContactId] DESC, [DisplayOrder] DESC";
        Debug.WriteLine(sql, nameof(ContactPhoneAddress));
        return LegacyParser.ListAsync<ContactPhoneAddress>(ConnectionString, ConnectionType, Parser, sql, Token);
#else
        return LegacyParser.ListAsync<ContactPhoneAddress>(ConnectionString, ConnectionType, Parser, "SELECT [Id], [ContactId], [ContactPhoneAddressTypeId], [DisplayOrder], [Number], [Extension], [Created_At], [Updated_At], [Created_By_StaffId], [Updated_By_StaffId] FROM [ContactPhoneAddresses] ORDER BY [ContactId] DESC, [DisplayOrder] DESC", Token);
#endif
    }
}
