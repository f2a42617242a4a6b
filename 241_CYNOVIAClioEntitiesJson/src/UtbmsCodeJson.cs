// ReSharper disable All

using System;

namespace CYNOVIA.Clio.Entities.Json;

public record UtbmsCodeJson : JsonBase<long, UtbmsCodeJson>
{
	public string? Name { get; init; }
	public string? Code { get; init; }
	public string? Description { get; init; }
	public UtbmsCodeType Type { get; init; }
	/// <summary>
	/// Nullable, so a code may carry no set ID.
	/// </summary>
	public long? Utbms_Set_Id { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger display adds the type, then the code as prefix, then the description; Name
		// is not shown here.
		return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Prefix.Add(Code).Data.Add(Description);
	}
}
