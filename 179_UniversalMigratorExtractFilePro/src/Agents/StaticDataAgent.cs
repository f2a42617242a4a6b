/*
 * Extracts a fixed set of static records instead of legacy database rows, and each item is passed
 * through unchanged. The four Include_ flags must be supplied when the agent is created.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class StaticDataAgent: UniversalMigrator.Extract.FilePro.Agents.Agent < System.Object , UniversalMigrator.Agents.Include_Any > {
	public  StaticDataAgent () {
	}
	
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
	
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }
	
	/// <summary>
	/// Returns the item as is, so any object produced by GetItemsAsync becomes output without
	/// conversion.
	/// </summary>
	protected override async System.Collections.Generic.IAsyncEnumerable < System.Object > ConvertItemAsync( System.Object Input , UniversalMigrator.Agents.QueryExtractorInputContext InputContext ) {
		yield return Input;
	}
	
	/// <summary>
	/// Overrides the base LegacyDb query, so this agent does not read the legacy database for its
	/// items.
	/// </summary>
	protected override async System.Collections.Generic.IAsyncEnumerable < System.Object > GetItemsAsync( System.Threading.CancellationToken Token ) {
		(string Id , string Subject , string Description)[] Items =
		{
			( "CONT" , "Contact" , "Contact" ) ,
			( "CRED" , "Creditor" , "Creditor" ) ,
			( "MATT" , "Matter" , "Matter" ) ,
		};
		
		foreach ( ( string Id , string Subject , string Description ) in Items )
		{
		}
		
		yield break;
	}
}
