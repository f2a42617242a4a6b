/*
 * Walks each tab from the tab cache, then its field sets, then their fields, and emits
 * custom-field packets along the way. A tab becomes a category, and each field set becomes a child
 * category whose parent is that tab. Each field becomes a link from its section, a definition, and
 * one preset per select item. Every packet kind has its own include flag. Parents are yielded
 * before their children, and ids built at one level are reused by the levels below.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class
	ContactCustomFieldDefinitionAgent
	: Agent<
		ContactConfigJsonTab,
		Include_Any
	>
{
	public required Include_ContactCustomFieldCategory
		Include_ContactCustomFieldCategory
	{ protected get; init; }

	public required Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition
		Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition
	{ protected get; init; }

	public required Include_ContactCustomFieldDefinition
		Include_ContactCustomFieldDefinition
	{ protected get; init; }

	public required Include_ContactCustomFieldPreset
		Include_ContactCustomFieldPreset
	{ protected get; init; }

	public required ContactConfigJsonTabApiCache
		Cache
	{ protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		ContactConfigJsonTab            Header,
		QueryExtractorInputContext InputContext,
		AgentContext                AgentContext
	)
	{
		var tableName
			= MigrationDbContextTables.ContactPacket;

		// Built outside the include check because section packets point to it as their parent
		// category even when tab packets are switched off.
		var headerId = Frame.PrefixId(
			"Tab",
			Header.Id
		);

		if ( Include_ContactCustomFieldCategory
		    .IsEnabled() )
		{
			var json = Header;

			var @out
				= new Frame<
					CustomFieldCategoryPacket
				>
				{
					Original =
					{
						Status =
							json.IsDeprecated
								? PacketStatus.Orphaned
								: PacketStatus.Active,
						Id = headerId,
						DisplayOrder = json.Position,
						Subject =
							json.Title
							?? "",
						Parent =
						{
							Type = tableName,
						},
					},
					Source =
					{
						Content = Serialize( json ),
					},
				};

			yield return @out.Create();
		}

		foreach ( var section in
				Header
					.FieldSets
					.EmptyIfNull() )
		{
			// The "Section" prefix keeps section ids apart from tab ids. This id is also needed by
			// the field links below, so it is computed whatever the flag.
			var sectionId
				= Frame.PrefixId(
					"Section",
					section.Id
				);

			if ( Include_ContactCustomFieldCategory
			    .IsEnabled() )
			{
				var json = section;

				var @out
					= new Frame<
						CustomFieldCategoryPacket
					>
					{
						Original =
						{
							Status =
								json.IsDeprecated
									? PacketStatus.Orphaned
									: PacketStatus.Active,
							Id = sectionId,
							DisplayOrder = json.Position,
							Subject = new []
							{
								json.Title,
								$"Position: {json.Position}"
							}.WhereIsNotBlank()
							 .Coalesce(),
							Parent =
							{
								Type = tableName,
							},
							ParentCustomFieldCategory =
							{
								Id = headerId,
							},
						},
						Source =
						{
							Content =
								Serialize( json ),
						},
					};

				yield return @out.Create();
			}

			foreach ( var field in
					section
						.Fields
						.EmptyIfNull() )
			{
				// One id serves as the link's own id, the link's participant, the definition's id
				// and the parent of every preset, which is what ties these packets together.
				var fieldId =
					GetContactCustomFieldDefinitionId(
						field.Id
					);

				if ( Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition
				    .IsEnabled() )
				{
					var @out
						= new Frame<
							CustomFieldCategoryParticipatingEntityPacket
						>
						{
							Original =
							{
								Id = fieldId,
								CustomFieldCategory =
								{
									Id = sectionId,
								},
								Participant =
								{
									Type =
										MigrationDbContextTables.CustomFieldDefinitionPacket,
									Id = fieldId,
								},
							},
						};

					yield return @out.Create();
				}

				if ( Include_ContactCustomFieldDefinition
				    .IsEnabled() )
				{
					var json = field;

					var fieldType = GetFieldType(
						json.FieldType
					);

					var @out
						= new Frame<
							CustomFieldDefinitionPacket
						>
						{
							Original =
							{
								Status =
									json.IsDeprecated
										? PacketStatus.Orphaned
										: PacketStatus.Active,
								Id = fieldId,
								Kind = fieldType,
								DisplayOrder = json.Position,
								Subject =
									json.Title
									?? "",
								Description =
									json.HelpText
									?? "",
								Parent =
								{
									Type = tableName,
								},
							},
							Source =
							{
								Content =
									Serialize( json ),
							},
						};

					yield return @out.Create();
				}

				if ( Include_ContactCustomFieldPreset
				    .IsEnabled() )
				{
					// A field without Details gives null here, which is passed to EmptyIfNull
					// before the loop.
					foreach ( var preset in
							( field.Details?
								.SelectItems )
								.EmptyIfNull() )
					{
						var @out
							= new Frame<
								CustomFieldPresetPacket
							>
							{
								Original =
								{
									Id =
										Frame.AggregateId(
											fieldId,
											preset
										),
									Subject =
										preset
										?? "",
									CustomFieldDefinition =
									{
										Id = fieldId,
									},
								},
							};

						yield return @out.Create();
					}
				}
			}
		}
	}

	/// <summary>
	/// The tab cache is returned directly as the item stream.
	/// </summary>
	protected override IAsyncEnumerable<
		ContactConfigJsonTab
	> GetItemsAsync( CancellationToken Token )
		=> Cache;
}
