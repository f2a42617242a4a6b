using System.Text.Json;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

/// <summary>
/// Email data object
/// </summary>
public record EmailJson : JsonRecord<long>
{
	/// <summary>
	/// When the email was sent.
	/// </summary>
	public DateTimeOffset? Date { get; init; }

	/// <summary>
	/// The 'from' address associated with this email.
	/// </summary>
	public string? EmailFrom { get; init; }

	/// <summary>
	/// The 'to' address associated with this email.
	/// </summary>
	public string? EmailTo { get; init; }

	/// <summary>
	/// The subject line for this email.
	/// </summary>
	public string? SubjectLine { get; init; }

	/// <summary>
	/// The name of the user-uploaded file. May be <c>null</c> for some responses e.g. the
	/// autocomplete response.
	/// </summary>
	public string? OriginalFileName { get; init; }

	/// <summary>
	/// The matter prefix string. May be <c>null</c> for some responses and when omitted in the
	/// request.
	/// </summary>
	public string? Prefix { get; init; }

	/// <summary>
	/// Note field related to the email.
	/// </summary>
	public string? Notes { get; init; }

	/// <summary>
	/// An int that indicates whether the file is in trash, where 0: not deleted, 1: in trash, and
	/// 2: permanently destroyed.
	/// </summary>
	public long IsDeleted { get; init; }

	/// <summary>
	/// The file size of the email in bytes. May be <c>null</c> for some responses and when omitted
	/// in the request.
	/// </summary>
	public long? FileSize { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Shows the subject as data and the sender and recipient as a mapping after it, so either
		// address may be null.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(SubjectLine).Postfix
			.AddMapping(EmailFrom, EmailTo);
	}
}
