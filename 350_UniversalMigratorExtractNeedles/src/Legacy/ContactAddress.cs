/*
 * Reads every row of the CONTACTADDRESS table into ContactAddress records by handing the private
 * Parser to LegacyParser.ListAsync, which returns them as an async stream. Parser reads each
 * column by name, so the column order of SELECT * does not matter. The record Id joins the contact
 * id, the address id, the type and the raw primary flag, so one contact can hold several address
 * rows that these four values tell apart.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy;

internal record ContactAddress : LegacyRecord<(long ContactID, long ContactAddressID, string Type, string IsPrimary)>
{
  /// <summary>
  /// Pairs CONTACT_ID as Key with CONTACTADDRESS_ID as Location, and the same two values open the
  /// composite Id.
  /// </summary>
  public required (long Key, long Location) ContactId { get; init; }

  public required string Type { get; init; }

  public required bool IsPrimary { get; init; }

  public required string? Address { get; init; }

  public required string? Address2 { get; init; }

  public required string? City { get; init; }

  public required string? State { get; init; }

  public required string? Zipcode { get; init; }

  public required string? County { get; init; }

  public required string? Country { get; init; }

  public required DateTimeOffset? LastModified { get; init; }

  /// <summary>
  /// The debugger view adds the address Type and the (Key, Location) pair to the base display.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
    Type.Add(Type).
    Data.Add(ContactId);

  private static ContactAddress Parser(DataReaderParserContext Context)
  {
    long key = Context.TryParseLong("CONTACT_ID");
    long location = Context.TryParseLong("CONTACTADDRESS_ID");
    string type = Context.TryParseString("TYPE")!;
    // The raw IS_PRIMARY text goes into Id unchanged, while IsPrimary below is true only when that
    // text equals "Y", so "N" or any other value gives false.
    string isPrimary = Context.TryParseString("IS_PRIMARY")!;

    return new ContactAddress
    {
      Id = (key, location, type, isPrimary),

      ContactId = (key, location),
      Type = type,
      IsPrimary = isPrimary.AsText().Equals("Y"),

      Address = Context.TryParseString("ADDRESS"),
      Address2 = Context.TryParseString("ADDRESS2"),
      City = Context.TryParseString("CITY"),
      State = Context.TryParseString("STATE"),
      Zipcode = Context.TryParseString("ZIPCODE"),
      County = Context.TryParseString("COUNTY"),
      Country = Context.TryParseString("COUNTRY"),
      LastModified = Context.TryParseDateTimeOffset("LASTMODIFIEDDATE").OldIsNull()
    };
  }

  public static IAsyncEnumerable<ContactAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
  {
    string command = "SELECT * FROM CONTACTADDRESS";

    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, command, Token);
  }
}
