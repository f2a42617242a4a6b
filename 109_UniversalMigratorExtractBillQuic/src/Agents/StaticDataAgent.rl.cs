/*
 * Emits a fixed, code-defined set of custom field definitions that are not read from source rows.
 * GetItemsAsync walks a built-in table of (parent table, subject, kind) entries and yields one
 * definition frame per entry whose parent table is accepted by any of the three include settings.
 * ConvertItemAsync then hands each of those frames on unchanged, so the base agent's per-item
 * conversion step adds nothing here.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class StaticDataAgent : Agent<object, Include_Any>
{
  public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

  public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

  public required Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { protected get; init; }

  public required CustomFieldDefinitionCache_ByTableByField CustomFields { protected get; init; }

  /// <summary>
  /// Items from GetItemsAsync are already finished frames. Each one therefore comes out exactly as
  /// it went in, with one output per input.
  /// </summary>
  protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
  {
    yield return Input;
  }

  /// <summary>
  /// In each tuple, Parent is the table name the field attaches to and Subject is its name. Kind is
  /// usually a CustomFieldDefinitionPacketKind value, but for the payment term, currency, invoice
  /// type, statement type and billing type entries it is
  /// MigrationDbContextTables.CustomFieldPresetPacket instead. The table holds 5 contact, 10 matter
  /// and 8 user entries, so at most 23 frames are yielded per call.
  /// </summary>
  protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
  {
    (string Parent, string Subject, string Kind)[] fields =
      [
        (
          MigrationDbContextTables.ContactPacket,
          Custom_Contact_ClientSince,
          CustomFieldDefinitionPacketKind.Date
        ),
        (
          MigrationDbContextTables.ContactPacket,
          Custom_Contact_JointInvoice,
          CustomFieldDefinitionPacketKind.CheckBox
        ),
        (
          MigrationDbContextTables.ContactPacket,
          Custom_Contact_EmailInvoice,
          CustomFieldDefinitionPacketKind.CheckBox
        ),
        (
          MigrationDbContextTables.ContactPacket,
          Custom_Contact_PaymentTermId,
          MigrationDbContextTables.CustomFieldPresetPacket
        ),
        (
          MigrationDbContextTables.ContactPacket,
          CustomFieldDefinitionPacketNames.Currency,
          MigrationDbContextTables.CustomFieldPresetPacket
        ),
        (
          MigrationDbContextTables.MatterPacket,
          Custom_Matter_PaymentTermId,
          MigrationDbContextTables.CustomFieldPresetPacket
        ),
        (
          MigrationDbContextTables.MatterPacket,
          CustomFieldDefinitionPacketNames.Currency,
          MigrationDbContextTables.CustomFieldPresetPacket
        ),
        (
          MigrationDbContextTables.MatterPacket,
          Custom_Matter_InvoiceTypeId,
          MigrationDbContextTables.CustomFieldPresetPacket
        ),
        (
          MigrationDbContextTables.MatterPacket,
          Custom_Matter_StatementTypeId,
          MigrationDbContextTables.CustomFieldPresetPacket
        ),
        (
          MigrationDbContextTables.MatterPacket,
          Custom_Matter_BillingTypeId,
          MigrationDbContextTables.CustomFieldPresetPacket
        ),
        (
          MigrationDbContextTables.MatterPacket,
          Custom_Matter_Cost,
          CustomFieldDefinitionPacketKind.Money
        ),
        (
          MigrationDbContextTables.MatterPacket,
          Custom_Matter_FeeAmount,
          CustomFieldDefinitionPacketKind.Money
        ),
        (
          MigrationDbContextTables.MatterPacket,
          Custom_Matter_RetainerAmount,
          CustomFieldDefinitionPacketKind.Money
        ),
        (
          MigrationDbContextTables.MatterPacket,
          Custom_Matter_JointInvoice,
          CustomFieldDefinitionPacketKind.CheckBox
        ),
        (
          MigrationDbContextTables.MatterPacket,
          Custom_Matter_EmailInvoice,
          CustomFieldDefinitionPacketKind.CheckBox
        ),
        (
          MigrationDbContextTables.UserPacket,
          CustomFieldDefinitionPacketNames.SocialSecurityNumber,
          CustomFieldDefinitionPacketKind.TextLine
        ),
        (
          MigrationDbContextTables.UserPacket,
          Custom_User_BillOtRate,
          CustomFieldDefinitionPacketKind.Money
        ),
        (
          MigrationDbContextTables.UserPacket,
          Custom_User_BillRate,
          CustomFieldDefinitionPacketKind.Money
        ),
        (
          MigrationDbContextTables.UserPacket,
          Custom_User_CostOtRate,
          CustomFieldDefinitionPacketKind.Money
        ),
        (
          MigrationDbContextTables.UserPacket,
          Custom_User_CostRate,
          CustomFieldDefinitionPacketKind.Money
        ),
        (
          MigrationDbContextTables.UserPacket,
          Custom_User_DateHired,
          CustomFieldDefinitionPacketKind.Date
        ),
        (
          MigrationDbContextTables.UserPacket,
          Custom_User_DateReleased,
          CustomFieldDefinitionPacketKind.Date
        ),
        (
          MigrationDbContextTables.UserPacket,
          CustomFieldDefinitionPacketNames.Department,
          CustomFieldDefinitionPacketKind.TextLine
        )
      ];

    // Entries are processed, and frames yielded, in the order they appear in the array.
    foreach ((string Parent, string Subject, string Kind) in fields)
    {
      // Each entry is tested against all three includes, not just the one matching its table. For
      // example, (MatterPacket, Custom_Matter_Cost, Money) is emitted if any of the three returns
      // true for Includes_Parent(MatterPacket).
      if (
        Include_UserCustomFieldDefinition.Includes_Parent(Parent)
        || Include_ContactCustomFieldDefinition.Includes_Parent(Parent)
        || Include_MatterCustomFieldDefinition.Includes_Parent(Parent)
      )
      {
        // The id depends on both parent and subject. Currency is listed for both ContactPacket and
        // MatterPacket, so it yields two distinct definitions with different ids.
        string id = GetCustomFieldDefinitionId(Parent, Subject);

        // The same Subject feeds both the id above and the packet's Subject field, and Parent.Type
        // is the raw table name taken from the tuple.
        Frame<CustomFieldDefinitionPacket> cf =
          new Frame<CustomFieldDefinitionPacket>
          {
            Original =
            {
              Id = id,
              Kind = Kind,
              Subject = Subject,
              Parent =
              {
                Type = Parent
              }
            }
          }.CreateIfValid();

        // A frame is yielded for every admitted entry, whatever CreateIfValid returned for it.
        yield return cf;
      }
    }
  }
}
