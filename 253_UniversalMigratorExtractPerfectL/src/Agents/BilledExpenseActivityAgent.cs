#region Header

using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Extraction;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Common;

#endregion

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

/// <summary>
/// Maps a legacy PerfectLaw <see cref="BilledExpenseActivity"/> record
/// to a corresponding UAF packet based on the packet type configured via flags.
/// </summary>
internal class BilledExpenseActivityAgent
	: Agent<BilledExpenseActivity, Include_Any>
{
	#region Flags
	#region Include_ExpenseActivity_Billed

	/// <summary>
	/// Gets the required flag indicating whether to include
	/// <see cref="ExpenseActivityPacket"/> objects.
	/// </summary>
	public required Include_ExpenseActivity_Billed Include_ExpenseActivity_Billed
	{
		protected get;
		init;
	}

	#endregion
	#region Include_ActivityTagRelatedExpenseActivity

	/// <summary>
	/// Gets the required flag indicating whether to include
	/// <see cref="ActivityTagRelatedExpenseActivityPacket"/> objects.
	/// </summary>
	public required Include_ActivityTagRelatedExpenseActivity
		Include_ActivityTagRelatedExpenseActivity
	{
		protected get;
		init;
	}

	#endregion
	#endregion
	#region Dependencies

	/// <summary>
	/// Gets the required <see cref="ExpenseActivityTemplateCache"/> instance.
	/// Passed on to the conversion of billed activities in order to
	/// instantiate associated
	/// <see cref="ExpenseActivityTemplatePacket"/> objects.
	/// </summary>
	public required ExpenseActivityTemplateCache TemplateCache
	{
		// Required at init so every instance has a cache before conversion starts; the protected
		// getter keeps it readable only to this type and subclasses.
		protected get;
		init;
	}
	#endregion
	#region AgentMethods

	/// <inheritdoc />
	/// <remarks>
	/// Depending on the included flag, one of the following packet sequences
	/// is yielded:
	/// <list type="bullet">
	///   <item>
	/// 	  <see cref="ExpenseActivityPacket"/> and
	///       <see cref="ActivityTagRelatedExpenseActivityPacket"/>
	///       (when <see cref="Include_ExpenseActivity_Billed"/> is enabled);
	///       or
	///   </item>
	///   <item>
	/// 	  <see cref="ActivityTagRelatedExpenseActivityPacket"/>
	///       (when <see cref="Include_ActivityTagRelatedExpenseActivity"/>
	///       is enabled).
	///   </item>
	/// </list>
	/// <para>
	/// Both flags are mutually exclusive. If neither is enabled,
	/// an empty sequence is returned.
	/// </para>
	/// </remarks>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		BilledExpenseActivity Input, QueryExtractorInputContext InputContext)
	{
		// All conversion is delegated to the shared ConvertItemsAsync, with null passed in the
		// third flag position, so only the billed and tag-relation flags drive what this agent
		// emits. The same template cache is handed on so billed conversions can create template
		// packets through it.
		await foreach (object Output in ConvertItemsAsync(
			Input, Include_ExpenseActivity_Billed, null, Include_ActivityTagRelatedExpenseActivity,
			TemplateCache).DefaultAwait())
			{
			// Each result is re-yielded one at a time without buffering, so callers receive
			// packets in the order ConvertItemsAsync produces them.
			yield return Output;
			}
	}

	#endregion
}
