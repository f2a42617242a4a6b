/*
 * Converts cached comments on content versions into note frames, each linked to the version it
 * belongs to. GetItemsAsync streams records from the injected Cache query, and ConvertItemAsync
 * maps each one separately. The parent link is resolved from a single candidate, the record's
 * ContentVersionId, against the version packet table. When note extraction is disabled, a record
 * produces nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Strings = Abstract_Rsx.Strings;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents
{
	/// <summary>
	/// Reads ContentVersionComment items from cache and converts each into a
	/// <see cref="Frame{NotePacket}"/> with a <see cref="PolymorphicIds"/> parent
	/// referencing the owning version.
	/// </summary>
	internal class ContentVersionCommentAgent : Agent<ContentVersionCommentJson, Include_Any>
	{
		public required Include_DocumentFileVersionNote     Include_DocumentFileVersionNote     { protected get; init; }
		public required ContentVersionCommentApiQuery       Cache                               { protected get; init; }

		protected override async IAsyncEnumerable<Object> ConvertItemAsync
			(ContentVersionCommentJson        Input
			,QueryExtractorInputContext       InputContext
			,ApiClient                        ApiClient)
		{
			// A null Id becomes empty and is used as the note's Id.
			String IdSource = Input.Id ?? Strings.Empty;

			// Determine parent packet type/id
			var Parents = new (string? ParentId, string Type)[]
			{
				(Input.ContentVersionId, MigrationDbContextTables.DocumentFileVersionPacket),
			};

			(String? Parent_Id, String Parent_Type)
				= PolymorphicIds.FirstValidOrBlank(Parents);

			// Parent resolution above runs even when this setting is off; only the frame itself is
			// skipped.
			if (Include_DocumentFileVersionNote.IsEnabled())
			{
				PacketStatus Status = GetPacketStatus(Input);

				// The comment text may be HTML or plain text; FromHtmlOrText receives it as-is.
				// The parent comes from whatever FirstValidOrBlank returned.
				yield return new Frame<NotePacket>
						{
							Original =
							{
								Status          = Status,

								Id              = IdSource,
								Description     = TextMember.FromHtmlOrText(Input.UserComment),
								Date            = Input.CreatedDate,
								Parent          = PolymorphicIds.From(Parent_Id, Parent_Type),
							},


							Source =
							{
								Content  = Serialize(Input),
								View_Url = GetViewUrl(Input),
							}
						}
						.WithMeta(Input)
						.Create();
			}
		}

		/// <summary>
		/// The token is not forwarded; items come directly from Cache.
		/// </summary>
		protected override IAsyncEnumerable<ContentVersionCommentJson> GetItemsAsync
				(CancellationToken Token)
			=> Cache;
	} // class ContentVersionCommentAgent
} // namespace UniversalMigrator.Extract.Advologix.Agents
