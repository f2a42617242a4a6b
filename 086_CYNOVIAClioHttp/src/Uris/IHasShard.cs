/*
 * Nullable references are enabled, so Shard may legitimately be null.
 */
#nullable enable

namespace CYNOVIA.Clio.Http.Uris
{
    public interface IHasShard
    {
        public Shard? Shard { get; }
    }
}
