/*
 * Immutable record for one organization in a list response, whose id and display name are added to
 * the debugger display.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// Represents an organization. 
/// </summary>
public record OrganizationListResponseItemJson : DisplayRecord
{
	public string Contract
	{
		get;
		init;
	} = "";

	public string DisplayName
	{
		get;
		init;
	} = "";

	/// <summary>
	/// Stays false unless a source value sets it.
	/// </summary>
	public bool InviteOutstanding
	{
		get;
		init;
	} = false;

	public string OrgId
	{
		get;
		init;
	} = "";

	/// <summary>
	/// OrgId becomes the id part and DisplayName the data part.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(OrgId)
		.Data.Add(DisplayName);
}
