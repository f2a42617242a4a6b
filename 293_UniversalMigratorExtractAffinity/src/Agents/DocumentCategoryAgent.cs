/*
 * Maps each legacy document category to a category frame holding only its id and subject, emitted
 * only while the category include switch is enabled.
 */
using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.CSharp;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Affinity.Agents
{
	internal class DocumentCategoryAgent : Agent<DocumentCategory, UniversalMigrator.Agents.Include_Any>
	{
		public required UniversalMigrator.Agents.Include_DocumentCategory Include_DocumentCategory { protected get; init; }
		protected override async System.Collections.Generic.IAsyncEnumerable<object> ConvertItemAsync(DocumentCategory Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
		{
			// The frame id is the category's Id rendered through string interpolation, with no
			// composite key.
			string Id = $"{Input.Id}";
			if(Include_DocumentCategory.IsEnabled())
				yield return new Frame<DocumentCategoryPacket>
				{
					Original =
					{
						Id = Id,
						Subject = Input.Subject
					}
				}.Create();
		}
	}
}
