/*
 * Represents one person read from JSON: name parts, phone numbers each paired with a note, work
 * address, bar number, email, and language and gender lookups, with the name shown in debugger
 * display.
 */
namespace UniversalMigrator.Connectivity.LegalServer;
public record PersonJson : UuidBase<long>
{
	public string? User_Uuid { get; init; }
	public bool Active { get; init; }
	public string? First { get; init; }
	public string? Middle { get; init; }
	public string? Last { get; init; }
	public string? Salutation { get; init; }
	public string? Suffix { get; init; }
	public string? Donation_Name { get; init; }
	public string? Phone_Home { get; init; }
	public string? Phone_Home_Note { get; init; }
	public string? Phone_Business { get; init; }
	public string? Phone_Business_Note { get; init; }
	public string? Phone_Fax { get; init; }
	public string? Phone_Fax_Note { get; init; }
	public string? Phone_Other { get; init; }
	public string? Phone_Other_Note { get; init; }
	public string? Phone_Mobile { get; init; }
	public string? Phone_Mobile_Note { get; init; }
	public string? Work_Address { get; init; }
	/// <summary>
	/// The structured address sits beside the plain Work_Address string; either may be null, and
	/// neither is derived from the other here.
	/// </summary>
	public AddressJson? Address_Work { get; init; }
	public string? Bar_Number { get; init; }
	public string? Email { get; init; }
	public DateOnly? Date_Created { get; init; }
	public LookupValueJson? Language { get; init; }
	public LookupValueJson? Gender { get; init; }

	/// <summary>
	/// Adds the three name parts as one collection after the base data; the mark on Last only
	/// affects nullable analysis, so a null Last still passes through.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add([First, Middle, Last!]);
}
