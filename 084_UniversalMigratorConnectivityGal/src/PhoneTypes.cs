/*
 * Fixed set of string labels for contact kinds, covering home, work and other numbers, emails,
 * fax, website and messaging.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Galnonix;

public static class PhoneTypes
{
	/// <summary>
	/// Each label is a get-only static property set once at type initialization, so callers cannot
	/// reassign it.
	/// </summary>
	public static string Home
	{
		get;
	} = "Home";

	public static string HomeEmail
	{
		get;
	} = "Home Email";

	public static string HomeMobile
	{
		get;
	} = "Home Mobile";

	public static string Work
	{
		get;
	} = "Work";

	public static string WorkEmail
	{
		get;
	} = "Work Email";

	public static string WorkMobile
	{
		get;
	} = "Work Mobile";

	public static string Other
	{
		get;
	} = "Other";

	public static string OtherEmail
	{
		get;
	} = "Other Email";

	public static string Fax
	{
		get;
	} = "Fax";

	public static string Website
	{
		get;
	} = "Website";

	public static string Messaging
	{
		get;
	} = "Messaging";
}
