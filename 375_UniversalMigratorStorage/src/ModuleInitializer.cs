using Microsoft.EntityFrameworkCore.Infrastructure;

namespace UniversalMigrator.Storage;

/// <summary>
/// Provides methods for how to initialize a storage connection
/// </summary>
public static class ModuleInitializer
{
	private const string IntermediateDatabase = "<intermediate-database>";

	/// <summary>
	/// Force all static module initializers to execute.
	/// Calling this method can be used to ensure that all module initializers
	/// have executed in situations where it is not otherwise obvious that
	/// each module should have been initialized.
	/// </summary>
	public static void Activate()
	{
		// Note: This method has an empty body because calling it
		// guarantees that all previously uninitialized static constructors are run.
	}

	/// <summary>
	/// The runtime calls this once when the module loads, before any of its types are used.
	/// </summary>
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void Initialize()
	{
		// The license is activated synchronously here so it is in effect before any code in the
		// module can run bulk operations.
		Z.EntityFramework.Extensions.License.Activate();

		// Warm-up runs in the background so module load does not wait on database connections.
		_ = Task.Run(InitializeAsync);
	}

	private static async Task InitializeAsync()
	{
		// Each provider is warmed separately, so a SQL Server failure does not stop the Sqlite
		// warm-up.
		try
		{
			using var DB = MigrationDbConnection.SqlServer.ConnectTo(IntermediateDatabase);
			WarmUp(DB);
		}
		catch (Exception Exception)
		{
			// Warm-up is optional; a failure here only means the model is built later on first
			// real use.
			Exception.Ignore();
		}

		try
		{
			using var DB = MigrationDbConnection.Sqlite.ConnectTo(IntermediateDatabase);
			WarmUp(DB);
		}
		catch (Exception Exception)
		{
			Exception.Ignore();
		}
	}

	/// <summary>
	/// Reading both the runtime model and the design-time model forces each to be built and cached
	/// now.
	/// </summary>
	private static void WarmUp(MigrationDbContext DB)
	{
		_ = DB.Model;
		_ = DB.GetService<Microsoft.EntityFrameworkCore.Metadata.IDesignTimeModel>().Model;
	}
}
