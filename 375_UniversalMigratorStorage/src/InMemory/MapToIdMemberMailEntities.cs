/*
 * Streams id-to-email pairs for users: MapCacheHelper reads UserPacket records through the
 * inherited DbContextFactory, keying each by its Id with the Email from its Final payload as the
 * value.
 */
using Framework;
using Framework.Logging;
using PeldeNix;
using Z.EntityFramework.Extensions;

namespace UniversalMigrator.Storage.InMemory
{
    /// <summary>
    /// Id, Row and Final are required and init-only, so every initializer must set all three.
    /// </summary>
    public record MiniFrame<TPacket> : DisplayRecord
    {
        public required string Id { get; init; }
        public required long Row { get; init; }
        public required TPacket Final { get; init; }
    }

    public class Map_Id_To_Email : MapCache<string?, string?>
    {
        protected override async IAsyncEnumerable<MapCacheEntry<string?, string?>> GetValuesAsync()
        {
            await foreach (var x in new MapCacheHelper<UserPacket, string?, string?, string?, string?>()
            {
                DbContextFactory = DbContextFactory,
                GetRawKey = x => x.Id,
                GetRawValue = x => x.Final.Email
            }.GetValuesAsync())
            {
                yield return x;
            }
        }
    }
}
