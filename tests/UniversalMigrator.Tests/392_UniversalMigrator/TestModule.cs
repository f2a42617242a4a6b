/*
 * A minimal migration module for the engine tests. TestOptions starts a TestEngine on itself, and
 * the engine adds one custom phase that runs two agents. Each agent turns a fixed list of strings
 * into packets. ListLogger captures log calls for assertions. TestStore gives each test its own
 * SQLite project file, copied from a schema that is built once per process.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Tests.Agents;

/// <summary>
/// A small module as the modules write theirs: options that create the engine, the engine with one
/// phase of its own, a localizer and two extracting agents.
/// </summary>
public sealed record TestOptions : MigrationEngineOptionsBase
{
	/// <summary>
	/// A fresh engine on every call, so nothing from one run's engine carries into the next.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new TestEngine().InvokeAsync(this, Logger, Token);
}

public sealed class TestEngine : MigrationEngineBase<TestOptions, TestLocalizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
	{
		// Both agents go to a single CreatePhase call, giving the engine one custom phase that
		// holds both.
		yield return CreatePhase(InvokeAgent<ContactAgent>(), InvokeAgent<MatterAgent>());
	}
}

public sealed class TestLocalizer : OutputLocalizer
{
	/// <summary>
	/// Only ContactAgent gets a friendly name here; MatterAgent has no entry.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ContactAgent)] = "Contacts",
	};
}

public sealed class ContactAgent : QueryExtractorAgent<string, Include_Any, NoAgentArgs>
{
	protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token) => new[] { "Ann Lee", "John Smith" }.ToAsyncEnumerable();

	protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
	{
		// Splits on spaces and uses the first two pieces, so every input must contain a space. For
		// example, "Ann Lee" gives FirstName Ann and LastName Lee.
		var Name = Input.Split(' ');
		// The whole input string becomes the packet Id, so ids stay distinct only because the
		// fixed names differ.
		yield return new Frame<ContactPacket>
		{
			Original = new() { Id = Input, Kind = ContactPacketKind.Person, FirstName = Name[0], LastName = Name[1] },
		}.Create();
	}
}

public sealed class MatterAgent : QueryExtractorAgent<string, Include_Any, NoAgentArgs>
{
	protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token) => new[] { "m1" }.ToAsyncEnumerable();

	protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
	{
		// The single item m1 serves as both Id and Subject.
		yield return new Frame<MatterPacket> { Original = new() { Id = Input, Subject = Input } }.Create();
	}
}

/// <summary>
/// Keeps what is logged.
/// </summary>
public sealed class ListLogger : ILogger
{
	public List<(LogLevel Level, string Template, object?[] Values)> Entries { get; } = [];

	public void Log(LogLevel Type, Exception? exception, string messageTemplate, params object?[] propertyValues)
	{
		// Agents can log from several tasks at once (the options allow three concurrent agents),
		// and List<T> is not thread-safe, so every write takes this lock.
		lock (Entries)
		{
			Entries.Add((Type, messageTemplate, propertyValues));
		}
	}

	public void Dispose()
	{
	}
}

/// <summary>
/// A project store in a temporary SQLite file, made on first connection as a copy of one store
/// that the tests create once.
/// </summary>
public sealed class TestStore : IDisposable
{
	/// <summary>
	/// A new GUID per instance keeps stores of concurrently running test classes apart.
	/// </summary>
	public string FullPath { get; } = Path.Combine(Path.GetTempPath(), $"agents-{Guid.NewGuid():N}.sqlite");

	/// <summary>
	/// Builds a fresh connection description on every access; this neither opens nor creates the
	/// file.
	/// </summary>
	public ProjectDatabaseConnection Connection => new()
	{
		ConnectionString = new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder { DataSource = FullPath }.ConnectionString,
		ConnectionType = DatabaseConnectionType.Sqlite,
	};

	/// <summary>
	/// The template schema is built at most once per process, on first use. Lazy&lt;T&gt; in its
	/// default mode is thread-safe, so racing tests still create it only once.
	/// </summary>
	private static readonly Lazy<string> Created = new(() =>
	{
		var Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), $"agents-created-{Guid.NewGuid():N}.sqlite");
		// Lazy needs a synchronous factory, so EnsureCreatedAsync is waited on here.
		using (var Context = MigrationDbConnection.Sqlite.ConnectToFile(Path))
			Context.EnsureCreatedAsync().GetAwaiter().GetResult();
		// Pooled SQLite connections can keep the file open. Clearing the pools releases it, so
		// later copies and deletes succeed.
		Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
		// The template stays on disk for every test and is removed only when the process exits.
		AppDomain.CurrentDomain.ProcessExit += (_, _) => File.Delete(Path);
		return Path;
	});

	public MigrationDbContext Connect()
	{
		// Locking on the shared Lazy serialises the existence check and the copy, so two Connect
		// calls on the same store cannot both copy.
		lock (Created)
			if (File.Exists(FullPath) == false)
				File.Copy(Created.Value, FullPath);
		return MigrationDbConnection.Sqlite.ConnectToFile(FullPath);
	}

	public void Dispose()
	{
		// Clears the pools for the same reason, since a pooled handle can block the delete.
		// File.Delete does nothing if Connect never created the file.
		Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
		File.Delete(FullPath);
	}
}
