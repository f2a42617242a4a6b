/*
 * Defines a conversion agent for legacy CustomFieldValue rows that takes required, init-only
 * dependencies: three include switches, a CustomFieldDefinition_ByReferenceCode lookup and a
 * KeyFieldCache named Matters. Its conversion step yields no objects for any input.
 */
using System.Collections.Generic;
using UniversalMigrator.Check;
using UniversalMigrator.Extract.ObleLin;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Utilities;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Editor;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class CustomFieldValueAgent :Agent<CustomFieldValue, Include_Any>
{
	/// <summary>
	/// Each dependency must be set in the object initializer (required with init), and only this
	/// class and its subclasses can read it.
	/// </summary>
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue
	{
		protected get;
		init;
	}
	
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue
	{
		protected get;
		init;
	}
	
	public required Include_UserCustomFieldValue Include_UserCustomFieldValue
	{
		protected get;
		init;
	}
	
	public required CustomFieldDefinition_ByReferenceCode CustomFields
	{
		protected get;
		init;
	}
	
	public required KeyFieldCache Matters
	{
		protected get;
		init;
	}
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        CustomFieldValue Input,
        UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
    {
        yield break;
    }
}
