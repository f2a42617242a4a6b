/*
 * Pairs transaction attributes and links in the generic JSON base record.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record TransactionJson : JsonBase<TransactionJsonAttributes, TransactionJsonLinks>
{
}
