/*
 * Entity classes for EF Core: RmContext maps seven of them (clients, contacts, e-mails, invoices,
 * matters, users, workflow practice areas) as DbSets. Each has an Id property, which EF Core takes
 * as its primary key by convention; ClientStorage also carries its contact's id.
 */
namespace UniversalMigrator.Connectivity.RocketMatter.Direct;

// Rows of the target firm's tables, with the keys the injector matches records by.

public class ClientStorage
{
	public int Id { get; set; }

	/// <summary>
	/// The contact the client is.
	/// </summary>
	public int ContactId { get; set; }
}

public class ContactStorage
{
	public int Id { get; set; }
}

public class EmailStorage
{
	public int Id { get; set; }
}

public class InvoiceStorage
{
	public int Id { get; set; }
}

public class MatterStorage
{
	public int Id { get; set; }
}

public class UserStorage
{
	public int Id { get; set; }
}

public class WorkflowPracticeAreaStorage
{
	/// <summary>
	/// A Guid key, where every other row here has an int one.
	/// </summary>
	public Guid Id { get; set; }
}

public class ActivityStorage
{
	public int Id { get; set; }
}

public class LedgerEntryStorage
{
	public int Id { get; set; }
}

public class ClientTrustLedgerEntryStorage
{
	public int Id { get; set; }
}

public class CustomFieldValueStorage
{
	public int Id { get; set; }
}

public class MatterContactStorage
{
	public int Id { get; set; }
}

public class CustomFieldDefinitionStorage
{
	public int Id { get; set; }
}

public class MatterRateStorage
{
	public int Id { get; set; }
}
