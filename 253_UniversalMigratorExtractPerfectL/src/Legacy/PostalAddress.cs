/*
 * Holds one postal address as plain immutable data, with no parsing or query of its own.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

#region Class PostalAddress
internal record PostalAddress
	{
	public required string					Street_1 { get; init; }

	public required string					Street_2 { get; init; }

	public required string					Street_3 { get; init; }

	public required string					Street_4 { get; init; }

	public required string					City { get; init; }

	public required string					State { get; init; }

	public required string					Zip { get; init; }
	public required string					Country { get; init; }

	/// <summary>
	/// All ten properties are required, so every object initializer must set each of them.
	/// </summary>
	public required AddressPacketLocation	AddressLocation { get; init; }
	public required string					AddressType { get; init; }
	}
#endregion
