/*
 * Derives creation and update audit values for any packet, and falls back to the other audit side
 * when one side is missing.
 */
namespace UniversalMigrator.Storage;

public static class PacketExtensions
{
	extension(Packet This)
	{
		public DateTimeOffset? Created_At_Computed()
			=> This.Created.At ?? This.Updated.At;

		public DateTimeOffset? Updated_At_Computed()
			=> This.Updated.At ?? This.Created.At;

		// Takes the first non-blank id among on-behalf-of, created-by and updated-by. For example,
		// a blank on-behalf-of with creator "U1" gives "U1".
		public string Created_OnBehalfOf_Computed()
			=> new[] { This.Created.OnBehalfOf.Id, This.Created.By.Id, This.Updated.By.Id }
				.WhereIsNotBlank()
				.Coalesce();

		public string Created_By_Computed()
			=> new[] { This.Created.By.Id, This.Updated.By.Id }
				.WhereIsNotBlank()
				.Coalesce();

		public string Updated_By_Computed()
			=> new[] { This.Updated.By.Id, This.Created.By.Id }
				.WhereIsNotBlank()
				.Coalesce();
	}
}
