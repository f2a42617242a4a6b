/*
 * Loads each row of CUSTOMFIELD_INFORMATION as the definition of one custom field through
 * LegacyParser.ListAsync and the private Parser. The Id is the (CUSTOM_FIELD_ID,
 * CUSTOMFIELD_LOCATION) pair, which is also kept as Key and Location. The FIELDTYPE text becomes a
 * kind through CustomFieldDefinitionKinds.Parse, and PicklistId optionally refers to another (Key,
 * Location) pair.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy;

internal record CustomFieldDefinition : LegacyRecord<(long Key, long Location)>
{
  public required long Key { get; init; }

  public required long Location { get; init; }

  public required string? Subject { get; init; }

  public required CustomFieldDefinitionKind Kind { get; init; }

  public required string? Column { get; init; }

  public required long MaxLength { get; init; }

  public required (long Key, long Location)? PicklistId { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
    Data.Add(Subject);

  private static CustomFieldDefinition Parser(DataReaderParserContext Context)
  {
    long key = Context.TryParseLong("CUSTOM_FIELD_ID");
    long location = Context.TryParseLong("CUSTOMFIELD_LOCATION");
    CustomFieldDefinitionKind kind = CustomFieldDefinitionKinds.Parse(Context.TryParseString("FIELDTYPE"));

    (long Key, long Location)? picklistId = null;
    long picklistKey = Context.TryParseLong("PICKLIST_CUSTOM_FIELD_ID");
    long picklistLocation = Context.TryParseLong("PICKLIST_CUSTOMFIELD_LOCATION");

    // A picklist key of 0 means no picklist and leaves PicklistId null whatever the location
    // holds. For example, key 0 with location 3 gives null, while key 12 with location 3 gives
    // (12, 3).
    if (picklistKey != 0)
      picklistId = (picklistKey, picklistLocation);

    return new CustomFieldDefinition
    {
      Id = (key, location),
      Key = key,
      Location = location,
      Subject = Context.TryParseString("SUBJECT"),
      MaxLength = Context.TryParseLong("MAX_NUM_CHARACTERS"),
      Kind = kind,
      Column = Context.TryParseString("TABLE_COLUMN"),
      PicklistId = picklistId
    };
  }

  public static IAsyncEnumerable<CustomFieldDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
  {
    string command = "SELECT * FROM CUSTOMFIELD_INFORMATION";

    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, command, Token);
  }
}
