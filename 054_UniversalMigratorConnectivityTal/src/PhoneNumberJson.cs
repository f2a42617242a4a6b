/*
 * Record for a phone number tied to an organization through OrgId, with a label and notes.
 */
using UniversalMigrator.Data.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

public record PhoneNumberJson : JsonBase<long>
{
	public long OrgId
	{
		get;
		init;
	}

	public string Label
	{
		get;
		init;
	}

	public string Notes
	{
		get;
		init;
	}

	public string Number
	{
		get;
		init;
	}

	/// <summary>
	/// The debugger display shows the number as data and the label as a trailing postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Number)
		.Postfix.Add(Label);
}
