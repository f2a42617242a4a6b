/*
 * Holds one non-adverse party's identity, demographic, address and contact details as an immutable
 * record. Every property is required and init-only, so an object initializer must set each one and
 * none can change afterwards; being a record, equality compares these values plus whatever
 * UuidBase contributes.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

public record NonAdversePartyJson : UuidBase<long>
{
  public required bool Active { get; init; }

  public required string First { get; init; }

  public required string Last { get; init; }

  public required string Middle { get; init; }

  public required string Suffix { get; init; }

  /// <summary>
  /// Required still forces the property to be set, but null is allowed here, unlike the string
  /// fields declared without a question mark.
  /// </summary>
  public required DateOnly? Date_Of_Birth { get; init; }

  /// <summary>
  /// A nullable bool gives three states: true, false, or unknown.
  /// </summary>
  public required bool? Approximate_DoB { get; init; }

  /// <summary>
  /// Each lookup-typed field is nullable, so an unset choice is null.
  /// </summary>
  public required LookupValueJson? Relationship_Type { get; init; }

  public required LookupValueJson? Language { get; init; }

  public required LookupValueJson? Gender { get; init; }

  public required string Ssn { get; init; }

  public required LookupValueJson? Country_Of_Birth { get; init; }

  public required LookupValueJson? Race { get; init; }

  public required bool? Veteran { get; init; }

  public required bool? Disabled { get; init; }

  public required string Visa_Number { get; init; }

  public required LookupValueJson? Immigration_Status { get; init; }

  public required LookupValueJson? Citizenship_Status { get; init; }

  public required LookupValueJson? Marital_Status { get; init; }

  public required string Street_Address { get; init; }

  public required string Apt_Num { get; init; }

  public required string Addr2 { get; init; }

  public required string City { get; init; }

  public required string State { get; init; }

  public required string Zip_Code { get; init; }

  public required LookupValueJson? County { get; init; }

  /// <summary>
  /// Each phone number is paired with its own note field.
  /// </summary>
  public required string Phone_Home { get; init; }

  public required string Phone_Home_Note { get; init; }

  public required string Phone_Business { get; init; }

  public required string Phone_Business_Note { get; init; }

  public required string Phone_Mobile { get; init; }

  public required string Phone_Mobile_Note { get; init; }

  public required string Phone_Fax { get; init; }

  public required string Phone_Fax_Note { get; init; }

  public required string Email { get; init; }
}
