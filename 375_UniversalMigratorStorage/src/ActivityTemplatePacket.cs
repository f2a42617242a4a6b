/*
 * Abstract base for activity templates, carrying a default billing override amount.
 */
namespace UniversalMigrator.Storage;

public abstract class ActivityTemplatePacket : CategoryPacket
{
	public BillingOverride Total { get; set; } = new();
}
