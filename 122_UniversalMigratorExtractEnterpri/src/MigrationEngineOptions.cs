using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.EnterpriseAddressBook
{
	/// <summary>
	/// The source database comes in Target_Database; each Include_* section switches on what its
	/// agents write.
	/// </summary>
	public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
	{
		public Include_ContactCategory Include_ContactCategory { get; init; } = new();
		public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; } = new();
		public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
		public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();

		/// <summary>
		/// Each call starts a fresh engine over these options.
		/// </summary>
		public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
