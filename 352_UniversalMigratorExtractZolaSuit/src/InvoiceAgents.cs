/*
 * Two agents stream fee and time activity records from injected query objects and convert each
 * record into an output item, splitting on whether it is billed. Billed records are converted
 * together with an activity-to-invoice cache, and unbilled ones without it. Each kind is emitted
 * only when the matching include option allows it. When billed activity is excluded, the invoice
 * cache is dropped from the agent's initializers, so it is not initialized through this agent.
 */
using System.ComponentModel.Composition;
using System.Runtime.Versioning;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZolaSuite.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

[Export]
[SupportedOSPlatform (nameof (OperatingSystem.Windows))]
internal class FeeActivityAgent : Agent<FeeActivityJson, Include_Any>
{
	[Import]
	public required Include_FeeActivity Include_FeeActivity { protected get; init; }

	[Import]
	public required FeeActivityApiQuery Cache { protected get; init; }

	[Import]
	public required FeeActivityToInvoiceApiCache ActivityToInvoice { protected get; init; }

	protected override IEnumerable<IAsyncInitializer> GetAsyncInitializers()
	{
		IEnumerable<IAsyncInitializer> Initializers = base.GetAsyncInitializers ();
		
		// Except removes the cache by equality from the base initializer list, so invoice data
		// that ConvertItemAsync will not read is not prepared.
		if (!Include_FeeActivity.Includes_Billed ())
			Initializers = Initializers.Except ([ActivityToInvoice]);

		return Initializers;
	}
	/// <summary>
	/// Yields zero or one item. For example, a billed record while billed activity is excluded
	/// fails the first test and, being billed, also fails the second, so nothing is emitted.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(FeeActivityJson Input, AgentContext InputContext)
	{
		if (Input.IsBilled () && Include_FeeActivity.Includes_Billed ())
			yield return ConvertActivity (Input, InputContext, ActivityToInvoice);
		else if (!Input.IsBilled () && Include_FeeActivity.Includes_Unbilled ())
			yield return ConvertActivity (Input, InputContext);
	}
	protected override IAsyncEnumerable<FeeActivityJson> GetItemsAsync(CancellationToken Token)
	{
		// The query object is itself the async sequence of records; the token is not passed to it
		// here.
		return Cache;
	}
}

[Export]
[SupportedOSPlatform (nameof (OperatingSystem.Windows))]
internal class TimeActivityAgent : Agent<TimeActivityJson, Include_Any>
{
	[Import]
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }

	[Import]
	public required TimeActivityApiQuery Cache { protected get; init; }

	[Import]
	public required TimeActivityToInvoiceApiCache ActivityToInvoice { protected get; init; }

	protected override IEnumerable<IAsyncInitializer> GetAsyncInitializers()
	{
		IEnumerable<IAsyncInitializer> Initializers = base.GetAsyncInitializers();
		
		if (!Include_TimeActivity.Includes_Billed ())
			Initializers = Initializers.Except ([ActivityToInvoice]);

		return Initializers;
	}
	/// <summary>
	/// Same routing as fee activity: the invoice cache is passed only on the billed branch,
	/// matching its removal from the initializers when billed activity is excluded.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityJson Input, AgentContext InputContext)
	{
		if (Input.IsBilled () && Include_TimeActivity.Includes_Billed ())
			yield return ConvertActivity (Input, InputContext, ActivityToInvoice);
		else if (!Input.IsBilled () && Include_TimeActivity.Includes_Unbilled ())
			yield return ConvertActivity (Input, InputContext);
	}
	protected override IAsyncEnumerable<TimeActivityJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
