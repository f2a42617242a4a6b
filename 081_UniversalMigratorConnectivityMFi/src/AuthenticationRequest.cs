/*
 * Credentials for the token request; GetNextContent builds the JSON body, sending the optional
 * UserName and Password under the names Username and Password.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.MFiles;

public class AuthenticationRequest : RequestBase
{
	public Optional<string> UserName { get; init; } = new();
	public Optional<string> Password { get; init; } = new();

	protected override object GetNextContent()
	{
		return new ExpandoObject()
			.AddProperty(UserName, "Username")
			.AddProperty(Password, "Password");
	}
}
