/*
 * Fetches a card's content package and deserializes it into a Sync, which may be null.
 */
using System.IO.Compression;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public static class ICardEndpointExtensions
{
	public static async Task<Sync?> GetAsync(this ICardEndpoint This, string CardId)
		=> (await This.GetContentPackageAsync(CardId)).DeserializeCardPackage();
}
