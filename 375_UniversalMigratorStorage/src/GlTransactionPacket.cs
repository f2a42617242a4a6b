/*
 * A category packet that also carries an optional date through IDate.
 */
namespace UniversalMigrator.Storage;

public class GlTransactionPacket : CategoryPacket, IDate
{
    public DateTimeOffset? Date { get; set; }
}
