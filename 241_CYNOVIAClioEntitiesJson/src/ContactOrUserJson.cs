/*
 * Refers by long id to either a contact or a user, with Type telling which, and adds that type to
 * the debugger display.
 */
using System;
using System.Text.Json;

namespace CYNOVIA.Clio.Entities.Json;

public record ContactOrUserJson : JsonRecord<long>
{
	public ContactOrUserType Type { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type);
	}
}
