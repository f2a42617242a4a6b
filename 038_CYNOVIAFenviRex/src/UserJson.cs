/*
 * User record read from JSON, with an email address and three flags, each read by
 * BoolJsonConverter_TF.
 */
#nullable enable

namespace CYNOVIA.FenviRex;

public record UserJson : JsonBase<Int64, UserForeignKeysJson>
{
	public String EmailAddress { get; init; } = null!;

	[JsonConverter(typeof(BoolJsonConverter_TF))]
	public Boolean IsCurrent { get; init; }

	[JsonConverter(typeof(BoolJsonConverter_TF))]
	public Boolean IsActive { get; init; }

	[JsonConverter(typeof(BoolJsonConverter_TF))]
	public Boolean HasAuthority { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Puts the email address in the data part and IsActive as the enabled status of the
		// debugger display.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(EmailAddress)
			.Status.IsEnabled(IsActive)
			;
	}
}
