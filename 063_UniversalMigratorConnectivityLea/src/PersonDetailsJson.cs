/*
 * Extends ContactDetailsJson with a person's identity, birth, passport, name history and twelve
 * custom text fields. Every field is an init-only string that defaults to empty, so an unset field
 * reads as empty rather than null.
 */
namespace UniversalMigrator.Connectivity.Leap;

public record PersonDetailsJson : ContactDetailsJson
	{
	public string UserId {get;init;} = "";
	public string Comments {get;init;} = "";
	public string Salutation {get;init;} = "";
	public string LastName {get;init;} = "";
	public string FirstNames {get;init;} = "";
	/// <summary>
	/// Birth and death dates stay as raw strings, so this record neither parses nor validates them.
	/// </summary>
	public string DateOfBirth {get;init;} = "";
	public string PlaceOfBirth {get;init;} = "";
	public string CountryOfBirth {get;init;} = "";
	public string DateOfDeath {get;init;} = "";
	public string Occupation {get;init;} = "";
	public string Gender {get;init;} = "";
	public string Nationality {get;init;} = "";
	public string PassportNumber {get;init;} = "";
	public string PassportName {get;init;} = "";
	public string MaidenName {get;init;} = "";
	public string PreviousNames {get;init;} = "";
	public string InterpreterLanguage {get;init;} = "";
	public string SpecialNeeds {get;init;} = "";
	/// <summary>
	/// Custom1 to Custom12 are plain text slots with no meaning given here.
	/// </summary>
	public string Custom1 {get;init;} = "";
	public string Custom2 {get;init;} = "";
	public string Custom3 {get;init;} = "";
	public string Custom4 {get;init;} = "";
	public string Custom5 {get;init;} = "";
	public string Custom6 {get;init;} = "";
	public string Custom7 {get;init;} = "";
	public string Custom8 {get;init;} = "";
	public string Custom9 {get;init;} = "";
	public string Custom10 {get;init;} = "";
	public string Custom11 {get;init;} = "";
	public string Custom12 {get;init;} = "";
	public string MaritalStatus {get;init;} = "";

	/// <summary>
	/// After the base contact display, this adds first names and then the last name as data. Unlike
	/// PersonJson, it adds no Id entry.
	/// </summary>
	public override DisplayBuilder 
	GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(FirstNames,LastName);
	}
