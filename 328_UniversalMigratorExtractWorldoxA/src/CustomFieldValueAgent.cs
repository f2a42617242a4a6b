/*
 * Turns each cached document-file tree into custom-field value packets, one for each of the seven
 * custom slots that is enabled in the options and has a non-blank value on the tree's last
 * version. A slot's text is replaced by a picklist id when the matching picklist cache holds
 * entries, so those caches must be loaded before conversion runs. Items come straight from the
 * document-file cache. Each packet is keyed by the document id combined with the slot's
 * custom-field id, and its parent is the document-file packet.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class CustomFieldValueAgent : Agent<DocumentFileCsvTree, CustomFieldValueAgentOptions>
{
	public required DocumentFileCsvTreeCache Cache
	{
		protected get;
		
		[UsedImplicitly]
		init;
	}

	[UsedImplicitly]
	public required CustomFieldDefinitionPicklist1CsvCache PicklistCache1
	{
		protected get;
		
		[UsedImplicitly]
		init;
	}

	[UsedImplicitly]
	public required CustomFieldDefinitionPicklist2CsvCache PicklistCache2
	{
		protected get;
		
		[UsedImplicitly]
		init;
	}

	[UsedImplicitly]
	public required CustomFieldDefinitionPicklist3CsvCache PicklistCache3
	{
		protected get;
		
		[UsedImplicitly]
		init;
	}

	[UsedImplicitly]
	public required CustomFieldDefinitionPicklist4CsvCache PicklistCache4
	{
		protected get;
		
		[UsedImplicitly]
		init;
	}

	[UsedImplicitly]
	public required CustomFieldDefinitionPicklist5CsvCache PicklistCache5
	{
		protected get;
		
		[UsedImplicitly]
		init;
	}

	[UsedImplicitly]
	public required CustomFieldDefinitionPicklist6CsvCache PicklistCache6
	{
		protected get;
		
		[UsedImplicitly]
		init;
	}

	[UsedImplicitly]
	public required CustomFieldDefinitionPicklist7CsvCache PicklistCache7
	{
		protected get;
		
		[UsedImplicitly]
		init;
	}

	/// <summary>
	/// Maps slot numbers 1 to 7 to their picklist caches. Any other index gives null, which
	/// ConvertItemAsync treats the same as a slot with no picklist.
	/// </summary>
	public ParsedCsvValuesCache<CustomFieldDefinitionPicklistCsv>? GetPicklistCache(int Index)
	{
		return Index switch
		       {
			       1 => PicklistCache1,
			       
			       2 => PicklistCache2,
			       
			       3 => PicklistCache3,
			       
			       4 => PicklistCache4,
			       
			       5 => PicklistCache5,
			       
			       6 => PicklistCache6,
			       
			       7 => PicklistCache7,
			       
			       _ => null,
		       };
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileCsvTree                 Input,
	                                                                   [UsedImplicitly] QueryExtractorInputContext InputContext)
	{
		// Gathers the last version's seven custom values keyed by slot, so they can be looked up
		// by the same index the options use.
		Dictionary<int, string?> customValues = new Dictionary<int, string?>
		                                        {
			                                        { 1, Input.Last.Version_Custom1 },
			                                        { 2, Input.Last.Version_Custom2 },
			                                        { 3, Input.Last.Version_Custom3 },
			                                        { 4, Input.Last.Version_Custom4 },
			                                        { 5, Input.Last.Version_Custom5 },
			                                        { 6, Input.Last.Version_Custom6 },
			                                        { 7, Input.Last.Version_Custom7 },
		                                        };
		
		// Runs in the immutable dictionary's enumeration order, which is not guaranteed to follow
		// slot number. An index outside 1 to 7 finds no value and is skipped as blank.
		foreach ((int index, bool enabled) in Options.EnabledColumns)
		{
			if (!enabled)
			{
				continue;
			}
			
			// A missing key and a null value both become an empty string, so absent and blank
			// slots produce no packet.
			string value = customValues.TryGetValue(index) ?? "";

			if (value.IsNotBlank())
			{
				ParsedCsvValuesCache<CustomFieldDefinitionPicklistCsv>?
					definitionPicklist = GetPicklistCache(index);
					
				if (definitionPicklist is not null &&
				    !definitionPicklist.Values.IsEmpty)
				{
					// If the picklist is empty or missing, the raw text stays as the value.
					value = AgentHelpers.PicklistId(index, value);
				}
					
				string customFieldId = AgentHelpers.CustomFieldId(index);
				Frame<CustomFieldValuePacket?> customField =
					new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(Input.Id, customFieldId),
							Value = value,
							Parent = PolymorphicIds.From(Input.Id,
							                             MigrationDbContextTables.DocumentFilePacket),
							CustomFieldDefinition = { Id = customFieldId, },
						},
					}.CreateIfValid();
				yield return customField;
			}
		}
	}

	protected override IAsyncEnumerable<DocumentFileCsvTree> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
