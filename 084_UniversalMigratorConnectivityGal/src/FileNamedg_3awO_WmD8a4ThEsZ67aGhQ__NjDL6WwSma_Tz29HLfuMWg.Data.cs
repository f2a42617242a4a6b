/*
 * Records shaped as JSON data for looking up an existing user and for the reply to a user invite.
 * Each one overrides the debugger display to show its flags, and the invite reply also shows its
 * code. FindExistingUserJson wraps a single FindExistingUserItemJson.
 */
using System.Diagnostics;

using System.Net.Http;

using System.Runtime.CompilerServices;

using System.Security.Cryptography;


namespace UniversalMigrator.Connectivity.Galnonix;

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record FindExistingUserItemJson : JsonBase {
	public bool HitOnEmail { get; init; }
	public bool HitOnPhone { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder)
			.Postfix.AddFlag(HitOnEmail, nameof(HitOnEmail))
			.Postfix.AddFlag(HitOnPhone, nameof(HitOnPhone));
	}
}

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record UserInviteResponseJson : DisplayRecord {
	/// <summary>
	/// Both strings start empty, so a record built without setting them holds no null in these
	/// properties.
	/// </summary>
	public UserInviteResponseJson() {
		TempPassword = string.Empty;
		Code = string.Empty;
	}

	public bool EmailSent { get; init; }
	public bool SmsSent { get; init; }
	public string TempPassword { get; init; }
	public string Code { get; init; }

	/// <summary>
	/// TempPassword is left out of the display, so only Code and the two flags appear.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddExpression(Code, nameof(Code))
			.Postfix.AddFlag(EmailSent, nameof(EmailSent))
			.Postfix.AddFlag(SmsSent, nameof(SmsSent));
	}
}

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record FindExistingUserJson : DisplayRecord {
	public FindExistingUserJson() {
		// UserMatches starts as an empty item, so it is not null when no value is given at init.
		UserMatches = new();
	}

	public FindExistingUserItemJson UserMatches { get; init; }
}
