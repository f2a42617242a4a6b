/*
 * Builds a resolved attachment definition by copying the id and name of an object definition and
 * filling every slot of an attachment field set with the field found for the matching default
 * rule. Both methods override hooks of BaseResolvedDefinitionCache, typed here on the default and
 * resolved attachment definitions.
 */
using System.Collections.Generic;

using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
	public class ResolvedAttachmentDefinitionCache : BaseResolvedDefinitionCache<DefaultAttachmentDefinition, ResolvedAttachmentDefinition>
	{
		/// <summary>
		/// Hands back the attachment defaults held by DefaultObjectDefinitions.
		/// </summary>
		protected override DefaultAttachmentDefinition GetDefaultDefinition()
		{
			return DefaultObjectDefinitions.Attachment;
		}

		/// <summary>
		/// Each slot is filled by calling FindField on Fields with the same-named entry of
		/// Rules.Fields, so a new ResolvedAttachmentFieldSet member needs its own line here.
		/// </summary>
		protected override ResolvedAttachmentDefinition ResolveDefinition( DefaultAttachmentDefinition Rules, ObjectDefinitionJson Definition, IEnumerable<FieldDefinitionJson> Fields )
		{
			ResolvedAttachmentDefinition ReturnValue = new ResolvedAttachmentDefinition()
			{
				Id		= Definition.Id,
				Name	= Definition.Name,
				Fields	= new ResolvedAttachmentFieldSet()
				{
					ActiveStatus		= Fields.FindField( Rules.Fields.ActiveStatus ),
				
					Category			= Fields.FindField( Rules.Fields.Category ),
					Class				= Fields.FindField( Rules.Fields.Class ),
					Created_At			= Fields.FindField( Rules.Fields.Created_At ),
					Created_By			= Fields.FindField( Rules.Fields.Created_By ),
					Description			= Fields.FindField( Rules.Fields.Description ),
					DocumentCode		= Fields.FindField( Rules.Fields.DocumentCode ),
					ExtraPath			= Fields.FindField( Rules.Fields.ExtraPath ),
					ImportId			= Fields.FindField( Rules.Fields.ImportId ),
					Matter				= Fields.FindField( Rules.Fields.Matter ),
					Name				= Fields.FindField( Rules.Fields.Name ),
					OriginalPath		= Fields.FindField( Rules.Fields.OriginalPath ),
					Owned_By			= Fields.FindField( Rules.Fields.Owned_By ),
					PotentialNewClient	= Fields.FindField( Rules.Fields.PotentialNewClient ),
					ReferenceCode		= Fields.FindField( Rules.Fields.ReferenceCode ),
					Size				= Fields.FindField( Rules.Fields.Size ),
					Type				= Fields.FindField( Rules.Fields.Type ),
					Updated_At			= Fields.FindField( Rules.Fields.Updated_At ),
					Version				= Fields.FindField( Rules.Fields.Version ),
				},
			};

			return ReturnValue;
		}
	}
}
