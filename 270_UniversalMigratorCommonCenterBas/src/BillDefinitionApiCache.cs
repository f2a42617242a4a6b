/*
 * Resolves and holds the field and picklist definitions that migration code reads for the Invoice
 * object definition, on top of the shared DefinitionApiCache base. The constructor binds the cache
 * to DefaultObjectDefinitions.Invoice. InitializeFields runs the base setup first, then fills each
 * field property through Values.FindField and derives the Posted and Prebill options from the
 * posting-status field. Field_DisplayNumber_Labels puts the bill display-number label ahead of the
 * base labels.
 */
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Connectivity.CenterBase.Disk;

namespace UniversalMigrator.Common.CenterBase;

public class BillDefinitionApiCache
  : DefinitionApiCache
{
  public FieldDefinitionJson? Field_Total { get; private set; }

  public FieldDefinitionJson? Field_Balance { get; private set; }

  public FieldDefinitionJson? Field_Issued_At { get; private set; }

  public FieldDefinitionJson? Field_Due_At { get; private set; }

  public FieldDefinitionJson? Field_PostingStatus { get; private set; }
  public OptionDefinitionJson? Field_PostingStatus_Posted { get; private set; }
  public OptionDefinitionJson? Field_PostingStatus_Prebill { get; private set; }

  public FieldDefinitionJson? Field_Client { get; private set; }

  public FieldDefinitionJson? Field_Matter { get; private set; }

  public FieldDefinitionJson? Field_Expected_Total { get; private set; }

  public FieldDefinitionJson? Field_Expected_Balance { get; private set; }

  /// <summary>
  /// Each field lookup runs only while its property is still null, so a value resolved by an
  /// earlier call is kept; the two posting-status options are reassigned on every call.
  /// </summary>
  protected override void InitializeFields()
  {
    base.InitializeFields();

    if (Field_Total == null)
    {
      Field_Total = Values
        .FindField(DefaultObjectDefinitions.Invoice, x => x.Total);
    }

    if (Field_Balance == null)
    {
      Field_Balance = Values
        .FindField(DefaultObjectDefinitions.Invoice, x => x.Balance);
    }

    if (Field_Issued_At == null)
    {
      Field_Issued_At = Values
        .FindField(DefaultObjectDefinitions.Invoice, x => x.Issued_At);
    }

    if (Field_Due_At == null)
    {
      Field_Due_At = Values
        .FindField(DefaultObjectDefinitions.Invoice, x => x.Due_At);
    }

    if (Field_PostingStatus == null)
    {
      Field_PostingStatus = Values
        .FindField(DefaultObjectDefinitions.Invoice, x => x.PostingStatus);
    }

    // Must come after the posting-status lookup above, since both options are picked from that
    // field's picklist by their value text.
    Field_PostingStatus_Posted = Field_PostingStatus
      .WherePicklistValue("Posted")
      .FirstOrDefault();

    Field_PostingStatus_Prebill = Field_PostingStatus
      .WherePicklistValue("Prebill")
      .FirstOrDefault();

    if (Field_Client == null)
    {
      Field_Client = Values
        .FindField(DefaultObjectDefinitions.Invoice, x => x.ClientId);
    }

    if (Field_Matter == null)
    {
      Field_Matter = Values
        .FindField(DefaultObjectDefinitions.Invoice, x => x.MatterId);
    }

    if (Field_Expected_Total == null)
    {
      Field_Expected_Total = Values
        .FindField(DefaultObjectDefinitions.Invoice, x => x.Total_Expected);
    }

    if (Field_Expected_Balance == null)
    {
      Field_Expected_Balance = Values
        .FindField(DefaultObjectDefinitions.Invoice, x => x.Balance_Expected);
    }

  }

  /// <summary>
  /// Prepends the bill label to the base list: if the base returns ["A", "B"], the result is
  /// [Bill_DisplayNumber, "A", "B"].
  /// </summary>
  protected override string[] Field_DisplayNumber_Labels()
  {
    var label = CenterText.Bill_DisplayNumber;

    var result = base.Field_DisplayNumber_Labels();
    return [label, .. result];
  }

  /// <summary>
  /// The Invoice definition passed here is the same one every FindField call in InitializeFields
  /// searches.
  /// </summary>
  public BillDefinitionApiCache()
    : base(DefaultObjectDefinitions.Invoice)
  {
  }
}
