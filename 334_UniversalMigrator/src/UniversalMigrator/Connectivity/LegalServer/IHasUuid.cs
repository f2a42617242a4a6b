/*
 * Types implementing this expose a string Uuid that can be set only at initialization.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

public interface IHasUuid
{
    public abstract string Uuid { get; init; }
}
