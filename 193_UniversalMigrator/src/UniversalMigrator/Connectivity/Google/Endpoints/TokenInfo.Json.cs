/*
 * Holds the token info reply, with every field kept as a nullable string, so expiry and the
 * email-verified flag are not parsed or checked here.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Google.Endpoints;

public record TokenInfoJson : JsonRecord
{
	public string? Error
	{
		get;
		init;
	}

	public string? Error_Description
	{
		get;
		init;
	}

	public string? Azp
	{
		get;
		init;
	}

	public string? Aud
	{
		get;
		init;
	}

	public string? Sub
	{
		get;
		init;
	}

	public string? Scope
	{
		get;
		init;
	}

	public string? Exp
	{
		get;
		init;
	}

	public string? Expires_In
	{
		get;
		init;
	}

	public string? Email
	{
		get;
		init;
	}

	public string? Email_Verified
	{
		get;
		init;
	}

	public string? Access_Type
	{
		get;
		init;
	}

	/// <summary>
	/// Debugger display shows only Error and Email.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Error, Email );
}
