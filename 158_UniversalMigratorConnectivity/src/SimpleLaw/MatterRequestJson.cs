/*
 * Describes matter content: the contact's id, name and code, plus the matter's service type, type,
 * name, code, description, status and opening date, each held as an Optional. GetNextContent
 * layers these fields onto the content from BaseRequestJson. PrintMembers lists them after the
 * base members in the same order. The opening date is the only field handed to AddProperty
 * together with a converter, RequestJson.UtcDateTimeConverter, which turns an offset into a UTC
 * DateTime.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public record MatterRequestJson
  : BaseRequestJson
{
  #region Properties

  public Optional<string> Contact_Id
  {
    get;
    init;
  } = default!;

  public Optional<string> Contact_Name
  {
    get;
    init;
  } = default!;

  public Optional<string> Contact_Code
  {
    get;
    init;
  } = default!;

  public Optional<string> Matter_ServiceType_Id
  {
    get;
    init;
  } = default!;

  public Optional<string> Matter_Type
  {
    get;
    init;
  } = default!;

  public Optional<string> Matter_Name
  {
    get;
    init;
  } = default!;

  public Optional<string> Matter_Code
  {
    get;
    init;
  } = default!;

  public Optional<string> Matter_Description
  {
    get;
    init;
  } = default!;

  public Optional<string> Matter_Status
  {
    get;
    init;
  } = default!;

  /// <summary>
  /// The value is nullable inside the Optional, so a present value may still be null.
  /// UtcDateTimeConverter maps that null to a null DateTime.
  /// </summary>
  public Optional<DateTimeOffset?> Matter_Date_Opened
  {
    get;
    init;
  } = default!;

  #endregion

  #region Methods

  /// <summary>
  /// Falls back to a new empty object when the base content is null, so all ten fields are always
  /// added. Member names come from nameof, so renaming a C# property also renames the member it
  /// produces. The opening date is given with its converter, so an offset time reaches it and comes
  /// back as its UTC equivalent.
  /// </summary>
  protected override ExpandoObject? GetNextContent()
  {
    return
      (base.GetNextContent()
        ?? new ExpandoObject())
        .AddProperty(Contact_Id, nameof(Contact_Id))
        .AddProperty(Contact_Name, nameof(Contact_Name))
        .AddProperty(Contact_Code, nameof(Contact_Code))
        .AddProperty(Matter_ServiceType_Id, nameof(Matter_ServiceType_Id))
        .AddProperty(Matter_Type, nameof(Matter_Type))
        .AddProperty(Matter_Name, nameof(Matter_Name))
        .AddProperty(Matter_Code, nameof(Matter_Code))
        .AddProperty(Matter_Description, nameof(Matter_Description))
        .AddProperty(Matter_Status, nameof(Matter_Status))
        .AddProperty(Matter_Date_Opened, nameof(Matter_Date_Opened), UtcDateTimeConverter, true);
  }

  /// <summary>
  /// Returns true unconditionally, so the record's ToString always ends with a space before the
  /// closing brace. Every field after the first is preceded by a comma.
  /// </summary>
  protected override bool PrintMembers(StringBuilder Builder)
  {
    var InheritedPrint = base.PrintMembers(Builder);
    if (InheritedPrint)
    {
      Builder.Append(", ");
    }

    Builder.Append(nameof(Contact_Id));
    Builder.Append($" = ");
    Builder.Append(Contact_Id);
    Builder.Append(", ");
    Builder.Append(nameof(Contact_Name));
    Builder.Append($" = ");
    Builder.Append(Contact_Name);
    Builder.Append(", ");
    Builder.Append(nameof(Contact_Code));
    Builder.Append($" = ");
    Builder.Append(Contact_Code);
    Builder.Append(", ");
    Builder.Append(nameof(Matter_ServiceType_Id));
    Builder.Append($" = ");
    Builder.Append(Matter_ServiceType_Id);
    Builder.Append(", ");
    Builder.Append(nameof(Matter_Type));
    Builder.Append($" = ");
    Builder.Append(Matter_Type);
    Builder.Append(", ");
    Builder.Append(nameof(Matter_Name));
    Builder.Append($" = ");
    Builder.Append(Matter_Name);
    Builder.Append(", ");
    Builder.Append(nameof(Matter_Code));
    Builder.Append($" = ");
    Builder.Append(Matter_Code);
    Builder.Append(", ");
    Builder.Append(nameof(Matter_Description));
    Builder.Append($" = ");
    Builder.Append(Matter_Description);
    Builder.Append(", ");
    Builder.Append(nameof(Matter_Status));
    Builder.Append($" = ");
    Builder.Append(Matter_Status);
    Builder.Append(", ");
    Builder.Append(nameof(Matter_Date_Opened));
    Builder.Append($" = ");
    Builder.Append(Matter_Date_Opened);
    return true;
  }

  #endregion
}
