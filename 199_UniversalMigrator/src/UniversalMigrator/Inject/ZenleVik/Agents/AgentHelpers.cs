using System.Collections.Immutable;
using Framework;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal static class AgentHelpers
{
	/// <summary>
	/// Stamps a command with created and updated times and user ids taken from the packet, leaving
	/// the ids as they were when no user mapping exists.
	/// </summary>
	public static T WithMeta<T>(this T This, ILogger Logger, Packet Members, Map_Id_To_Result<UserPacket, long> Users) where T : Command
	{
		var Now = DateTimeOffset.UtcNow;
		var Command_Created_At = Members.Created_At_Computed() ?? Now;
		var Command_Updated_At = Members.Updated_At_Computed() ?? Now;

		// Times are capped at the present, so a future timestamp becomes now.
		var Command_Created_At_Lowest = (new[] { Command_Created_At, Now }).Min();
		var Command_Updated_At_Lowest = (new[] { Command_Updated_At, Now }).Min();

		// If created is later than updated, the two are swapped so that created is never after
		// updated.
		if (Command_Created_At_Lowest > Command_Updated_At_Lowest)
		{
			Logger.Warning(ZenleVik_Constants.Backup_Zip_Entry_Meta_Created_At_is_greater_than_Updated_At__Ignoring);

			(Command_Created_At_Lowest, Command_Updated_At_Lowest) = (Command_Updated_At_Lowest, Command_Created_At_Lowest);
		}

		var Result = This with
		{
			Created_At = Command_Created_At_Lowest,
			Updated_At = Command_Updated_At_Lowest,
		};

		// A blank creator, or one not found in the user map, leaves Created_By_Id unchanged.
		if (Members.Created_By_Computed() is { } Created_By_Computed and { IsNotBlank: true } &&
			Users.Id_To_Value.TryGetValue(Created_By_Computed, out var Created_By_Computed_Id))
		{
			Result = Result with
			{
				Created_By_Id = $"{Created_By_Computed_Id}",
			};
		}

		if (Members.Updated_By_Computed() is { } Updated_By_Computed and { IsNotBlank: true } &&
			Users.Id_To_Value.TryGetValue(Updated_By_Computed, out var Updated_By_Computed_Id))
		{
			Result = Result with
			{
				Updated_By_Id = $"{Updated_By_Computed_Id}",
			};
		}

		return Result;
	}
}
