/*
 * Models one signature request as read from JSON: text fields, completion flags, a creation time
 * converted from Unix seconds, and arrays of nested custom field, attachment, signature and
 * response records. It exposes its request id through IHasId<string> and shows its title and
 * completion state in the debugger.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.HelloSign;

[PublicAPI]
public record SignatureRequestJson : JsonRecord, IHasId<string>
{
	public required string Signature_Request_Id   { get; init; }
	public required string Title                  { get; init; }
	public required string Original_Title         { get; init; }
	public required string Subject                { get; init; }
	public required string Message                { get; init; }
	public required JsonRecord Metadata           { get; init; }
	public required bool Is_Complete              { get; init; }
	public required bool Is_Declined              { get; init; }
	public required bool Has_Error                { get; init; }
	public required string? Signing_Url           { get; init; }
	public required string? Signing_Redirect_Url  { get; init; }
	public required string? Details_Url           { get; init; }
	public required string? Requester_Email_Address { get; init; }
	/// <summary>
	/// The converter reads the value as a count of Unix seconds, so 60 becomes one minute past the
	/// Unix epoch, in UTC.
	/// </summary>
	[JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
	public required DateTimeOffset Created_At     { get; init; }
	public required ImmutableArray<SignatureRequestJsonCustomField> Custom_Fields { get; init; }
	/// <summary>
	/// Declaring the array type nullable lets a JSON null stay null rather than becoming an empty
	/// or default array; Custom_Fields above has no such null state.
	/// </summary>
	public required ImmutableArray<SignatureRequestJsonAttachment>? Attachments  { get; init; }
	public required ImmutableArray<SignatureRequestJsonSignature>? Signatures    { get; init; }
	public required ImmutableArray<SignatureRequestJsonResponseData>? Response_Data { get; init; }
	public required ImmutableArray<string>? Cc_Email_Addresses { get; init; }
	public required ImmutableArray<string>? Template_Ids { get; init; }

	/// <summary>
	/// Implemented explicitly, so Id is reachable only through an IHasId&lt;string&gt; reference,
	/// and it returns Signature_Request_Id unchanged.
	/// </summary>
	string IHasId<string>.                             Id => Signature_Request_Id;

	public override                                    DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Starts from the base display, then adds the title as data and Is_Complete as status, so
		// debugger views show which requests are finished.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title).Status.IsComplete(Is_Complete);
	}
}
