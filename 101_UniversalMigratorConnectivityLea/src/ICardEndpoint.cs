/*
 * Fetches a card's content package by card id; null is possible.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface ICardEndpoint : IApiEndpoint
{
    Task<ContentPackage?> GetContentPackageAsync(string CardId);
}
