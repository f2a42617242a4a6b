/*
 * Builds a signed three-part token. A fixed header and a JSON payload holding the user name,
 * scope, device token and request data are each UTF-8 and Base64 encoded, joined by enc.dot, and
 * signed with HMAC-SHA256 keyed by the client's access token. The UriParamBuilder overload passes
 * on its Values, or an empty array when the builder or its Values are null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Security.Cryptography;

#nullable enable

namespace UniversalMigrator.Connectivity.Lawcus;

internal class TokenGenerator
{
	public static string Generate( ApiClientToken Auth, string Scope, UriParamBuilder Input)
	{
		return Generate( Auth, Scope, (object?)Input?.Values ?? Array.Empty<object>() );
	}

	public static string Generate( ApiClientToken Auth, string Scope, object Request)
	{
		var HeaderJson = JsonSerializer.Serialize( new Dictionary<string, string>()
		{
			{ Globals.Instance.enc.Type, Globals.Instance.enc.JWT },
			{ Globals.Instance.enc.Algo, Globals.Instance.enc.HS256 }
		} );

		string Header = Convert.ToBase64String( Encoding.UTF8.GetBytes( HeaderJson ) );

		var PayloadJson = JsonSerializer.Serialize( new
		{
			iss = Auth.User_Name,
			sub = Globals.Instance.enc.anonymous,
			aud = Scope,
			dti = Auth.Device_Token,
			dat = Request
		});

		string Payload = Convert.ToBase64String( Encoding.UTF8.GetBytes( PayloadJson ) );

		string StringToSign = Header + Globals.Instance.enc.dot + Payload;

		// A null access token falls back to enc.space as the key, so a signature is still
		// produced.
		string Secret = Auth.Access_Token ?? Globals.Instance.enc.space;

		string Signature = ComputeSignature2( StringToSign, Secret );

		return Header + Globals.Instance.enc.dot + Payload + Globals.Instance.enc.dot + Signature;
	}

	private static string ComputeSignature2( string stringToSign, string secret )
	{
		var SecretKeyBytes = Encoding.UTF8.GetBytes( secret );
		// The Base64 segments are ASCII, so Latin1 gives one byte per character for them.
		var DataBytes = Encoding.Latin1.GetBytes( stringToSign );

		var Hash = HMACSHA256.HashData( SecretKeyBytes, DataBytes );
		
		// The 32-byte hash becomes a 44-character Base64 string, ending in one '=' pad.
		return Convert.ToBase64String( Hash );
	}
}
