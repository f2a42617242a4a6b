namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>
/// One signer's entry within a signature request. Most members are nullable, so a field absent from
/// the JSON reads as null rather than a default. Has_Pin is the exception: a missing value reads as
/// false.
/// </summary>
public record SignatureRequestJsonSignature
	: JsonRecord, IHasId<string>
{
	/// <summary>
	/// Signature identifier.
	/// </summary>
	/// <example>f44d4c61849345e20ef40ee4bcdc21e0</example>
	public string? Signature_Id { get; init; }

	/// <summary>
	/// Signature group identifier.
	/// </summary>
	/// <example>41c63d01ba9fd5c2e4d4bff902dc58c131d91b4b</example>
	public string? Signer_Group_Guid { get; init; }

	/// <summary>
	/// The email address associated with the signer.
	/// </summary>
	/// <example>george@example.com</example>
	public string? Signer_Email_Address { get; init; }

	/// <summary>
	/// The name of the signer.
	/// </summary>
	/// <example>George</example>
	public string? Signer_Name { get; init; }

	/// <summary>
	/// The role of the signer.
	/// </summary>
	/// <example>Client</example>
	public string? Signer_Role { get; init; }

	/// <summary>
	/// If signer order is assigned this is the 0-based index for this signer.
	/// </summary>
	public long? Order { get; init; }

	/// <summary>
	/// A signature status code. Can be `awaiting_signature`, `signed`, or `declined`.
	/// </summary>
	/// <example>signed</example>
	public string? Status_Code { get; init; }

	/// <summary>
	/// The reason provided by the signer for declining the request.
	/// </summary>
	/// <example>Unhappy with the decision.</example>
	public string? Decline_Reason { get; init; }

	/// <summary>
	/// Boolean to indicate whether this signatory needs to enter a PIN to access the document.
	/// </summary>
	/// <example>false</example>
	public bool Has_Pin { get; init; }

	/// <summary>
	/// Boolean to indicate whether this signatory needs to authenticate via SMS to access the document.
	/// </summary>
	/// <example>false</example>
	public bool? Has_Sms_Auth { get; init; }

	/// <summary>
	/// Boolean to indicate whether the signature request is being sent to this signatory via SMS.
	/// </summary>
	/// <example>false</example>
	public bool? Has_Sms_Delivery { get; init; }

	/// <summary>
	/// The SMS phone number used for authentication or signature request delivery.
	/// </summary>
	/// <example>+1 111-111-1111</example>
	public string? Sms_Phone_Number { get; init; }

	/// <summary>
	/// The email address of original signer who reassigned to this signer.
	/// </summary>
	/// <example>smith@example.com</example>
	public string? Reassigned_By { get; init; }

	/// <summary>
	/// The reason provided by the original signer who reassigned to this signer.
	/// </summary>
	/// <example>Looks good to me.</example>
	public string? Reassignment_Reason { get; init; }

	/// <summary>
	/// The email address of the signer that the signature was reassigned from.
	/// </summary>
	/// <example>smith@example.com</example>
	public string? Reassigned_From { get; init; }

	/// <summary>
	/// Error message pertaining to this signer, or null.
	/// </summary>
	public string? Error { get; init; }

	/// <summary>
	/// Time that the document was signed or null.
	/// </summary>
	/// <example>1414549066</example>
	[JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
	public DateTimeOffset? Signed_At { get; init; }

	/// <summary>
	/// Time that the document was last viewed by this signer or null.
	/// </summary>
	/// <example>1414548917</example>
	[JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
	public DateTimeOffset? Last_Viewed_At { get; init; }

	/// <summary>
	/// The last time this signer was sent an email reminder or null.
	/// </summary>
	/// <example>1414549065</example>
	[JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
	public DateTimeOffset? Last_Reminded_At { get; init; }

	/// <summary>
	/// Explicit implementation, so Id is reachable only through IHasId&lt;string&gt;. It is null
	/// whenever Signature_Id is null.
	/// </summary>
	string? IHasId<string>.Id => Signature_Id;

    /// <summary>
    /// Shows role as the type, email as the data and name as the postfix. A signer with no role
    /// still displays by email and name.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Signer_Role)
			.Data.Add(Signer_Email_Address)
			.Postfix.Add(Signer_Name);
}
