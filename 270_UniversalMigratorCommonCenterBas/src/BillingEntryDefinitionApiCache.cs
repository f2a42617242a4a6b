/*
 * Resolves the field and picklist definitions for the BillingEntries object definition, on top of
 * the shared DefinitionApiCache base. After the base setup, InitializeFields takes the Time and
 * Expense options from the base Field_Class picklist by their value text. It finds most fields by
 * exact label among Fields, and the Bill, Matter and User fields among the base lookup lists that
 * reference those objects. Fee shares the Time option and type number.
 */
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Connectivity.CenterBase.Disk;

namespace UniversalMigrator.Common.CenterBase;

public class BillingEntryDefinitionApiCache
  : DefinitionApiCache
{
  /// <summary>
  /// Filled from Field_Class in InitializeFields; null until then, or when the picklist has no
  /// matching value.
  /// </summary>
  public OptionDefinitionJson? Field_Class_Time { get; private set; }
  public OptionDefinitionJson? Field_Class_Expense { get; private set; }
  public OptionDefinitionJson? Field_Class_Fee { get; private set; }
  /// <summary>
  /// Numeric entry types; Fee starts at 1, the same value as Time, and nothing in this class
  /// changes these three.
  /// </summary>
  public long Field_Type_Time { get; private set; } = 1;
  public long Field_Type_Expense { get; private set; } = 2;
  public long Field_Type_Fee { get; private set; } = 1;

  public FieldDefinitionJson? Field_Type { get; private set; }
  public FieldDefinitionJson? Field_Bill { get; private set; }
  public FieldDefinitionJson? Field_Matter { get; private set; }
  public FieldDefinitionJson? Field_User { get; private set; }
  public FieldDefinitionJson? Field_BillingCode { get; private set; }
  public FieldDefinitionJson? Field_Date { get; private set; }
  public FieldDefinitionJson? Field_Actual_Rate { get; private set; }
  public FieldDefinitionJson? Field_Actual_Units { get; private set; }
  public FieldDefinitionJson? Field_Actual_Total { get; private set; }
  public FieldDefinitionJson? Field_Billable_Rate { get; private set; }
  public FieldDefinitionJson? Field_Billable_Units { get; private set; }
  public FieldDefinitionJson? Field_Billable_Total { get; private set; }
  public FieldDefinitionJson? Field_Expected_Total { get; private set; }
  public FieldDefinitionJson? Field_IsNonBillable { get; private set; }
  public FieldDefinitionJson? Field_IsNonVisible { get; private set; }
  public FieldDefinitionJson? Field_IsFlatRate { get; private set; }

  protected override void InitializeFields()
  {
    // Runs first because Field_Class and the lookup lists read below are members of the base
    // class.
    base.InitializeFields();

    Field_Class_Time = Field_Class
      .WherePicklistValue("Time")
      .FirstOrDefault();

    Field_Class_Expense = Field_Class
      .WherePicklistValue("Expense")
      .FirstOrDefault();

    // Fee entries reuse the Time option, so both properties hold the same option object.
    Field_Class_Fee = Field_Class_Time;

    // Each lookup below runs only while its property is null and takes the first field whose label
    // matches, so duplicate labels resolve to whichever comes first.
    if (Field_Type == null)
    {
      Field_Type = Fields
        .WhereLabel("Type")
        .FirstOrDefault();
    }

    if (Field_Bill == null)
    {
      // Searching only lookups that reference bills keeps a field labelled "Bill" on some other
      // lookup from being picked.
      Field_Bill = Lookups_Referencing_Bills
        .WhereLabel("Bill")
        .FirstOrDefault();
    }

    if (Field_Matter == null)
    {
      Field_Matter = Lookups_Referencing_Matters
        .WhereLabel("Matter")
        .FirstOrDefault();
    }

    if (Field_User == null)
    {
      Field_User = Lookups_Referencing_Users
        .WhereLabel("User")
        .FirstOrDefault();
    }

    if (Field_BillingCode == null)
    {
      // Billing Code is searched in the full Lookups list rather than in one filtered by the
      // object it references.
      Field_BillingCode = Lookups
        .WhereLabel("Billing Code")
        .FirstOrDefault();
    }

    if (Field_Date == null)
    {
      Field_Date = Fields
        .WhereLabel("Date")
        .FirstOrDefault();
    }

    if (Field_Actual_Rate == null)
    {
      Field_Actual_Rate = Fields
        .WhereLabel("Actual Rate")
        .FirstOrDefault();
    }

    if (Field_Actual_Units == null)
    {
      Field_Actual_Units = Fields
        .WhereLabel("Actual Units")
        .FirstOrDefault();
    }

    if (Field_Actual_Total == null)
    {
      Field_Actual_Total = Fields
        .WhereLabel("Actual Total")
        .FirstOrDefault();
    }

    if (Field_Billable_Rate == null)
    {
      Field_Billable_Rate = Fields
        .WhereLabel("Billable Rate")
        .FirstOrDefault();
    }

    if (Field_Billable_Units == null)
    {
      Field_Billable_Units = Fields
        .WhereLabel("Billable Units")
        .FirstOrDefault();
    }

    if (Field_Billable_Total == null)
    {
      Field_Billable_Total = Fields
        .WhereLabel("Billable Total")
        .FirstOrDefault();
    }

    if (Field_Expected_Total == null)
    {
      Field_Expected_Total = Fields
        .WhereLabel("Expected Total")
        .FirstOrDefault();
    }

    if (Field_IsNonBillable == null)
    {
      Field_IsNonBillable = Fields
        .WhereLabel("Non-Billable")
        .FirstOrDefault();
    }

    if (Field_IsNonVisible == null)
    {
      Field_IsNonVisible = Fields
        .WhereLabel("Non-Visible")
        .FirstOrDefault();
    }

    if (Field_IsFlatRate == null)
    {
      Field_IsFlatRate = Fields
        .WhereLabel("Flat Rate")
        .FirstOrDefault();
    }

  }

  /// <summary>
  /// BillingEntries here sets the object definition whose Fields and lookups InitializeFields
  /// searches.
  /// </summary>
  public BillingEntryDefinitionApiCache()
    : base(ProtectedObjectDefinitionNames.BillingEntries)
  {
  }

}
