/*
 * Error with a type and message; the debugger display adds Type and Message onto the base
 * builder's output.
 */
using System.Text.Json;

namespace CYNOVIA.Clio.Entities.Json;

public record ErrorJson : JsonRecord
{
		public string? Type { get; init; }
		public string? Message { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(Type)
				.Data.Add(Message);
		}
}
