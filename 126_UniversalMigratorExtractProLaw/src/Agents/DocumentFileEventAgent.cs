/*
 * Turns each cached docket event that has a content path into document records: a document file,
 * its latest version and, when the event has a description, a note on that file. GetItemsAsync
 * feeds the events to ConvertItemAsync, which picks the owning matter or contact and builds a
 * folder path from the event class and the names of the event's ancestor events. GetPathNames
 * follows parent ids through the cache, and GetDisplayPath turns that chain into names with
 * DisplayName. All yielded records reuse the event's Id, so the version and the note point back to
 * the file, and each record is produced only when its Include switch is enabled.
 */
namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class DocumentFileEventAgent : Agent<Legacy.Docket, Include_Any>
{
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }

	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

	public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }

	public required DocumentFileEventAgentOptions Options2 { protected get; init; }

	public required Legacy.DocketCache Cache { protected get; init; }

	public required Legacy.DocketMattersByDocket DocketMattersByDocket { protected get; init; }

	public required Legacy.DocketContactsByDocket DocketContactsByDocket { protected get; init; }

	/// <summary>
	/// Candidates are Subject, Description and the literal "Untitled", each trimmed, with blank
	/// ones dropped before Coalesce; the literal means at least one candidate always remains.
	/// </summary>
	private static string DisplayName(Legacy.Docket item)
	{
		string r = new[] { item.Subject, item.Description, "Untitled" }
			.Select(x => new { Raw = x, V = x.TrimSafe() })
			.Where(x => x.V.IsNotBlank())
			.Select(x => x.V)
			.Coalesce();
		return r;
	}
	/// <summary>
	/// Returns the ancestors of an event, root first and immediate parent last, by following
	/// ParentDocketId from ParentId; e.g. parent C whose parent is B whose parent is A gives A, B,
	/// C.
	/// </summary>
	private static LinkedList<Legacy.Docket> GetPathNames(string Id, string ParentId, IReadOnlyDictionary<string, Legacy.Docket> AllEvents, out bool LoopDetected)
	{
		LoopDetected = false;
		var z = new LinkedList<Legacy.Docket>();
		// Visited ids, compared without case, so a cycle in parent ids ends the walk instead of
		// repeating forever.
		var a = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
		string i = ParentId;
		while (true)
		{
			// The walk stops at the first parent id that is missing or not in AllEvents.
			if (i is null || !AllEvents.TryGetValue(i, out var p)) break;
			else if (!a.Add(i)) { LoopDetected = true; break; }
			else
			{
				i = p.ParentDocketId;
				// AddFirst puts each older ancestor in front of the ones already found, which
				// gives the root-first order.
				z.AddFirst(p);
			}
		}

		z.ToLinkedList();

		// A cycle has no true root, so the list is rotated to start at the earliest-created event
		// that has a creation time, keeping the order around the cycle.
		if (LoopDetected)
		{
			var p = z.Where(x => x.Created_At != null).OrderBy(x => x.Created_At).FirstOrDefault();
			if (p != null && z.Count > 0)
			{
				var zFirst = z.First();
				// p was taken from z, so moving one element at a time from front to back always
				// reaches it and the loop ends.
				while (zFirst != null && zFirst != p)
				{
					z.RemoveFirst();
					z.AddLast(zFirst);
					zFirst = z.First();
				}
			}
		}

		return z;
	}
	private static LinkedList<string> GetDisplayPath(IEnumerable<Legacy.Docket> Source)
	{
		var r = Source.Select(x => new { Item = x, Name = DisplayName(x) })
		.Select(x => x.Name).ToLinkedList();
		return r;
	}

	/// <summary>
	/// One event's document: the file under the event's first matter (else its first contact), in
	/// a folder made of its parent events' names (and its event class, where the options say so),
	/// its content from the event's path, and the event's description as a note on the file.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Docket Input, QueryExtractorInputContext InputContext)
	{
		var Id = Input.Id;

		// The owner is the first non-blank matter linked to the event; only if there is none does
		// it fall back to the first non-blank linked contact.
		var Parent = DocketMattersByDocket.ByIds[Input.Id].Select(x => x.MatterId).FirstOrDefault(x => x.IsNotBlank()) is { } MatterId
			? PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket)
			: PolymorphicIds.From(DocketContactsByDocket.ByIds[Input.Id].Select(x => x.ContactId).FirstOrDefault(x => x.IsNotBlank()), MigrationDbContextTables.ContactPacket);

		// Folder order is the event class (when enabled and present) first, then ancestor names
		// root first; the loop flag from the parent walk is ignored.
		var Folders = new List<string>();
		if (Options2.Path_Includes_EventClass && Input.EventClass.IsNotBlank())
			Folders.Add(Input.EventClass.TrimSafe());
		if (Options2.Path_Includes_ParentName)
			Folders.AddRange(GetDisplayPath(GetPathNames(Id, Input.ParentDocketId, Cache.ById, out _)));

		if (Include_DocumentFile.IsEnabled())
		{
			// The file name is the event's display name, and its extension comes from ContentPath,
			// or an empty string when GetExtension returns null.
			yield return new Frame<DocumentFilePacket>
			{
				Original =
				{
					Id = Id,
					Folder = { RelativePath = FolderNames.JoinFolderName(Folders) },
					File = { Name = DisplayName(Input), Extension = Path.GetExtension(Input.ContentPath) ?? string.Empty },
					Parent = Parent,
					Created = { At = Input.Created_At, By = PolymorphicIds.FromUser(Input.Created_By) },
				}
			}.Create();
		}

		if (Include_DocumentFileVersion_Latest.IsEnabled())
		{
			// Content is read from ContentPath, and DocumentFile.Id reuses the event Id to tie
			// this version to the file record above.
			yield return new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = Id,
					Content = { FromPath = Input.ContentPath },
					DocumentFile = { Id = Id },
					Created = { At = Input.Created_At, By = PolymorphicIds.FromUser(Input.Created_By) },
				}
			}.Create();
		}

		// The note's parent is the DocumentFilePacket with the same Id, so it attaches to the file
		// rather than to the matter or contact; it uses CreateIfValid rather than Create.
		if (Include_DocumentFileNote.IsEnabled() && Input.Description.IsNotBlank())
		{
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = Id,
					Description = TextMember.FromText(Input.Description),
					Parent = PolymorphicIds.From(Id, MigrationDbContextTables.DocumentFilePacket),
					Created = { At = Input.Created_At, By = PolymorphicIds.FromUser(Input.Created_By) },
				}
			}.CreateIfValid();
		}
	}

	protected override IAsyncEnumerable<Legacy.Docket> GetItemsAsync(CancellationToken Token)
	{
		// Only events with a non-blank ContentPath are converted, so events without a file produce
		// no records at all.
		return Cache.SafeValues.Where(x => x.ContentPath.IsNotBlank()).ToAsyncEnumerable();
	}

}

internal record DocumentFileEventAgentOptions : DisplayRecord, IEquatable<DocumentFileEventAgentOptions>
{
	public DocumentFileEventAgentOptions()
	{

	}
	/// <summary>
	/// Copies the two folder-path switches from the engine options; the parameterless constructor
	/// leaves both false.
	/// </summary>
	public DocumentFileEventAgentOptions(MigrationEngineOptions Input)
	{
		Path_Includes_EventClass = Input.Include_DocumentFile_Events_EventClass;
		Path_Includes_ParentName = Input.Include_DocumentFile_Events_ParentName;
	}
	public bool Path_Includes_EventClass { get; init; }
	public bool Path_Includes_ParentName { get; init; }
}
