/*
 * Shared base for the activity simulation agents: subclasses call RequireActivity from their
 * inject step to check each activity's matter parent and user against the supplied result maps.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal abstract class ActivityAgent<TPacket, TOptions>
	: Agent<TPacket, TOptions>
	where TPacket : ActivityPacket, new()
	where TOptions : class
{
	public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }

	/// <summary>
	/// Looks up the matter before the user, passing the same id selector as both key and reported
	/// field.
	/// </summary>
	protected void RequireActivity(Frame<TPacket> Input)
	{
		StorageAccess.GetIfPresentOrThrow(Input, Matters, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
		StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.User.Id, x => x.Final.User.Id);
	}
}
