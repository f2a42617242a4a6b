/*
 * Holds one phone call record: when it was taken, the user it was for, optional client, case and
 * lead links by nullable long id, caller details, call type, message and resolved flag. The
 * debugger display adds the call type and message to the base display.
 */
using System;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record PhoneCommunicationJson : JsonBase<long>
{
	public DateTimeOffset? Called_At { get; init; }
	public IdReferenceJson<long?, UserJson> Call_For { get; init; }
	public IdReferenceJson<long?, PersonJson> Client { get; init; }
	public IdReferenceJson<long?, MatterJson> Case { get; init; }
	public IdReferenceJson<long?, LeadJson> Lead { get; init; }
	public string Caller_Name { get; init; }
	public string Caller_Phone_Number { get; init; }
	public PhoneCommunicationType Call_Type { get; init; }
	public string Message { get; init; }
	public bool Resolved { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(value: Call_Type)
		.Postfix.Add(value: Message)
		;
}
