using Microsoft.EntityFrameworkCore;

namespace UniversalMigrator.Connectivity.RocketMatter.Direct;

/// <summary>
/// The target firm's own database, reached directly on SQL Server: the tables the injector reads
/// to find records that are already there (and writes its new records into).
/// </summary>
public class RmContext(DbContextOptions<RmContext> Options) : DbContext(Options)
{
	public DbSet<ClientStorage> Clients => Set<ClientStorage>();

	public DbSet<ContactStorage> Contacts => Set<ContactStorage>();

	public DbSet<EmailStorage> Emails => Set<EmailStorage>();

	public DbSet<InvoiceStorage> Invoices => Set<InvoiceStorage>();

	public DbSet<MatterStorage> Matters => Set<MatterStorage>();

	public DbSet<UserStorage> Users => Set<UserStorage>();

	public DbSet<WorkflowPracticeAreaStorage> WorkflowPracticeAreas => Set<WorkflowPracticeAreaStorage>();

	/// <summary>
	/// Options for a context on the SQL Server database that the connection string names.
	/// </summary>
	public static DbContextOptionsBuilder<RmContext> FromSqlServerConnectionStringOptions(string ConnectionString)
		=> new DbContextOptionsBuilder<RmContext>().UseSqlServer(ConnectionString);
}
