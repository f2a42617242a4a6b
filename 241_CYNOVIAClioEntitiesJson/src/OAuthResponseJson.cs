/*
 * Carries an OAuth token reply or its error details, with every field nullable so one record
 * covers both; the debugger display shows token type, error, both tokens and the error
 * description.
 */
using System.Text.Json;

using CYNOVIA.Clio.API.V8;

namespace CYNOVIA.Clio.Entities.Json;

public record OAuthResponseJson : JsonRecord
{
		public string? Access_Token { get; init; }
		public string? Token_Type { get; init; }
		public string? Refresh_Token { get; init; }
		public long? Expires_In { get; init; }
		public OAuthErrorType? Error { get; init; }
		public string? Error_Description { get; init; }
		public string? Error_Uri { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(Token_Type)
				.Type.Add(Error)
				.Data.Add([Access_Token, Refresh_Token, Error_Description])
				.If(Expires_In.HasValue, (DisplayBuilder Then) =>
					Then.Postfix.Add($"Expires In {Expires_In} Seconds"));
		}
}
