using Framework;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Cvent;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Cvent
{
	/// <summary>
	/// Options of the extraction: the signed-in clients, and which records the agents of the module
	/// make.
	/// </summary>
	public record MigrationEngineOptions : ExtractorEngineOptionsBase
	{
		public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
		public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
		public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }
		public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
		public Include_Contact Include_Contact { get; init; }
		public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
		public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
		public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
		public Include_ContactWebAddress Include_ContactWebAddress { get; init; }
		public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; }
		public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }
		public Include_DocumentFile Include_DocumentFile { get; init; }
		public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; }
		public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

		/// <summary>
		/// Each call starts a fresh engine over these options; its results stream as they are
		/// enumerated.
		/// </summary>
		public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
