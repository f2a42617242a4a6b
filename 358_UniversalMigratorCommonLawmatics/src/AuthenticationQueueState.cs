using System.Collections.Immutable;
using System.Text.Json;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics;

/// <summary>
/// Round-trip payload carried through the OAuth state parameter: the application key and the random
/// id of the login.
/// </summary>
public record AuthenticationQueueState : DisplayRecord
{
	public string Key { get; init; }

	public string Request { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Key);
	}
}
