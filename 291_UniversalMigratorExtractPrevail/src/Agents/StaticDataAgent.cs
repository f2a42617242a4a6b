/*
 * Produces packets that are built here rather than read from the source. GetItemsAsync yields them
 * in a fixed order: a placeholder contact and matter, custom field definitions, document
 * categories, and then the items found by walking the template folder under the document content
 * root. ConvertItemAsync passes each item on unchanged. Each group is gated by an include option
 * supplied at initialization. DocumentTemplateParentId ties the contact, the matter and the
 * template documents together as one parent chain.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Folder;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

// Emits synthetic packets: a placeholder Contact and Matter that act as the
// parent of the template documents, custom field definitions, document
// categories, and the contents of the template folder on disk.
internal class StaticDataAgent
	: Agent<object, Include_Any>
{
	/// <summary>
	/// Like every include below, this can be set only in an object initializer and is readable only
	/// from this class and derived classes; being required, construction fails to compile without
	/// it.
	/// </summary>
	public required Include_Contact Include_Contact
	{
		protected get;
		init;
	}

	public required Include_Matter Include_Matter
	{
		protected get;
		init;
	}

	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition
	{
		protected get;
		init;
	}

	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
	{
		protected get;
		init;
	}

	public required Include_DocumentCategory Include_DocumentCategory
	{
		protected get;
		init;
	}

	/// <summary>
	/// Supplies the root that JoinPath combines with TemplateFolder to locate the template
	/// documents on disk.
	/// </summary>
	public required Include_DocumentContent_RootPath Include_DocumentContent
	{
		protected get;
		init;
	}

	public required Include_DocumentFolder Include_DocumentFolder
	{
		protected get;
		init;
	}

	public required Include_DocumentFile Include_DocumentFile
	{
		protected get;
		init;
	}

	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
	{
		protected get;
		init;
	}

	/// <summary>
	/// Yields each input unchanged, so every item from GetItemsAsync produces exactly one output;
	/// with no await, the method completes synchronously.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		object Input
		, QueryExtractorInputContext InputContext
	)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync
	(
		[System.Runtime.CompilerServices.EnumeratorCancellation]
		System.Threading.CancellationToken Token
	)
	{
		// Placeholder parents for the template documents.
		if (FlagOptions.IsEnabled(Include_Contact))
		{
			// Id, reference code and name all equal DocumentTemplateParentId, the same value the
			// placeholder matter uses as its client contact id.
			yield return new Frame<ContactPacket>()
			{
				Original =
				{
					Id = DocumentTemplateParentId,
					Kind = ContactPacketKind.Person,
					ReferenceCode = DocumentTemplateParentId,
					FullName = DocumentTemplateParentId,
				},
			}.Create();
		}

		if (FlagOptions.IsEnabled(Include_Matter))
		{
			// The matter links to the placeholder contact through ClientContact.Id, and the
			// template files below name this matter as their parent through ParentId and
			// ParentType.
			yield return new Frame<MatterPacket>()
			{
				Original =
				{
					Status = PacketStatus.Active,
					Id = DocumentTemplateParentId,
					ReferenceCode = DocumentTemplateParentId,
					Subject = DocumentTemplateParentId,
					ClientContact = { Id = DocumentTemplateParentId },
				},
			}.Create();
		}

		// Custom field definitions as (parent, name, subject, kind).
		System.ValueTuple<
				string
				, string
				, string
				, string
			>[]
			CustomFieldDefinitionTriples = new[]
			{
				(
					MigrationDbContextTables.MatterPacket
					, CustomFieldDefinitionPacketNames.Location
					, CustomFieldDefinitionPacketNames.Location
					, CustomFieldDefinitionPacketKind.TextLine
				),
				(
					MigrationDbContextTables.MatterPacket
					, CustomFieldDefinitionPacketNames.Incident_Date
					, CustomFieldDefinitionPacketNames.Incident_Date
					, CustomFieldDefinitionPacketKind.Date
				),
				(
					MigrationDbContextTables.MatterPacket
					, CustomFieldDefinitionPacketNames.Intake_Date
					, CustomFieldDefinitionPacketNames.Intake_Date
					, CustomFieldDefinitionPacketKind.Date
				),
				(
					MigrationDbContextTables.MatterPacket
					, CustomFieldDefinitionPacketNames.Statute_Date
					, CustomFieldDefinitionPacketNames.Statute_Date
					, CustomFieldDefinitionPacketKind.Date
				),
				(
					MigrationDbContextTables.MatterPacket
					, nameof(VerifyPrimitives.CustomFieldSolDateName)
					, nameof(VerifyPrimitives.CustomFieldSolDateName)
					, CustomFieldDefinitionPacketKind.Date
				),
				(
					MigrationDbContextTables.ContactPacket
					, CustomFieldDefinitionPacketNames.Employer_Name
					, CustomFieldDefinitionPacketNames.Employer_Name
					, CustomFieldDefinitionPacketKind.TextLine
				),
				(
					MigrationDbContextTables.ContactPacket
					, CustomFieldDefinitionPacketNames.Birth_Date
					, CustomFieldDefinitionPacketNames.Birth_Date
					, CustomFieldDefinitionPacketKind.Date
				),
				(
					MigrationDbContextTables.ContactPacket
					, CustomFieldDefinitionPacketNames.Death_Date
					, CustomFieldDefinitionPacketNames.Death_Date
					, CustomFieldDefinitionPacketKind.Date
				),
				(
					MigrationDbContextTables.ContactPacket
					, CustomFieldDefinitionPacketNames.SocialSecurityNumber
					, CustomFieldDefinitionPacketNames.SocialSecurityNumber
					, CustomFieldDefinitionPacketKind.TextLine
				),
			};

		// Each row is (parent table key, definition name, subject, kind). In the SOL row, nameof
		// yields the member name text "CustomFieldSolDateName", not the value of that member.
		foreach
		(
			System.ValueTuple<
					string
					, string
					, string
					, string
				>
				triple
			in CustomFieldDefinitionTriples
		)
		{
			(
				string parentKey
				, string definitionName
				, string subject
				, string kind
			) = triple;

			// Emit when either custom-field-definition engine accepts this parent.
			bool isContactFieldIncluded =
				Include_ContactCustomFieldDefinition
					.Includes_Parent(parentKey);
			// Both include engines are asked about every row, whichever table the row names.
			bool isMatterFieldIncluded =
				Include_MatterCustomFieldDefinition
					.Includes_Parent(parentKey);
			// A row is emitted if either Includes_Parent call returns true for its parent key. For
			// example, a ContactPacket row is still emitted when only the matter definition
			// include accepts that key.
			if (isContactFieldIncluded || isMatterFieldIncluded)
			{
				// The id combines parent key and definition name through Frame.AggregateId, so
				// equal names under different tables are not keyed by name alone. Subject repeats
				// the name in every row.
				yield return new Frame<CustomFieldDefinitionPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId
							(
								parentKey
								, definitionName
							),
						Kind = kind,
						Subject = subject,
						Parent =
						{
							Type = parentKey,
						},
					},
				}.Create();
			}
		}

		// Document categories used by the other agents.
		if (FlagOptions.IsEnabled(Include_DocumentCategory))
		{
			// Twelve fixed category ids, each emitted with its subject set to the id itself;
			// DocumentCategoryId_Template is the category given to the template files below.
			string[] missingCategoryIds =
				new[]
				{
					DocumentCategoryId_Employment,
					DocumentCategoryId_EmploymentAttachments,
					DocumentCategoryId_Evidence,
					DocumentCategoryId_EvidenceAttachments,
					DocumentCategoryId_History,
					DocumentCategoryId_HistoryAttachments,
					DocumentCategoryId_Medical,
					DocumentCategoryId_MedicalAttachments,
					DocumentCategoryId_Ledger,
					DocumentCategoryId_LedgerAttachments,
					DocumentCategoryId_SMS,
					DocumentCategoryId_Template
				};

			foreach (string categoryId in missingCategoryIds)
			{
				yield return new Frame<DocumentCategoryPacket>()
				{
					Original =
					{
						Id = categoryId,
						Subject = categoryId,
					},
				}.Create();
			}
		}
		// The template folder path is the content root joined with TemplateFolder.
		string PathTemplateFolder =
			Include_DocumentContent
			.JoinPath([TemplateFolder]);

		// This step is not checked with IsEnabled here; the folder, file and latest-version
		// includes are passed on to the traversal instead. Note, folder-note and communication
		// settings are left null. Items are parented to the placeholder matter, and their ids are
		// prefixed with DocumentTemplateParentId.
		TraverseFileSystem TemplateDocumentsEnum =
			new TraverseFileSystem()
			{
				SourcePath = PathTemplateFolder,
				SourcePath_Note = null,

				IdPrefix = DocumentTemplateParentId,
				Status = default,
				Include_DocumentFolder = Include_DocumentFolder,
				Include_DocumentFile = Include_DocumentFile,
				Include_DocumentFileVersion_Latest =
					Include_DocumentFileVersion_Latest,
				Include_DocumentFileNote = null,
				Include_DocumentFolderNote = null,
				Include_CommunicationRelatedDocumentFile = null,
				CommunicationId = null,

				ParentId = DocumentTemplateParentId,
				ParentType = MigrationDbContextTables.MatterPacket,

				DocumentCategoryId =
					DocumentCategoryId_Template,

				RelativePath = [],
				IfRootIsFolderAppendPath = [],
				IfRootIsFolderAppendName = false,
			};

		// Expand is enumerated with a plain foreach, so each filesystem step runs synchronously
		// inside this async stream; Token is passed through to it.
		foreach
		(
			object item
			in TemplateDocumentsEnum
				.Expand(Token)
		)
		{
			// Traversal items are yielded as plain objects, after all other groups.
			yield return item;
		}
	}
}
