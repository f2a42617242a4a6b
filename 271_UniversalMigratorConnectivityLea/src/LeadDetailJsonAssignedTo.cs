/*
 * Immutable record holding an assignee's email and role name, derived from the long-typed
 * JsonRecord base.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
#pragma warning disable CA1050
namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadDetailJsonAssignedTo : System.Text.Json.JsonRecord<long>
{
	public string Email { get; init; }

	public string RoleName { get; init; }

	/// <summary>
	/// Extends the base display, adding RoleName as the type and Email as data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(RoleName)
		.Data.Add(Email);
}
