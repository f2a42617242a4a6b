/*
 * Contract for types that expose a file size, which may be null.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase
{
    public interface IHasFileSize
    {
        long? FileSize { get; }
    }
}
