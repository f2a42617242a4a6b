/*
 * Turns vault objects into migration frames. Each item from the injected query is re-read from the
 * API, and its property values are decoded once into ids, dates, users and a status that every
 * packet creator shares. Include filters on the object's resolved type decide which contact,
 * address, matter and custom field frames are yielded, followed by document file frames for each
 * attached file. When version packets are wanted, the object history is fetched and each file
 * version is downloaded into a cache path before its version frame and version custom fields are
 * yielded. Frames stream lazily in this fixed order, so an object's own packets precede its file
 * and version packets.
 */
using System.Collections.Immutable;
using System.Data;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MFiles;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MFiles.Agents;

internal class ObjectAgent : Agent<ObjectJson, Include_Any>
{
	/// <summary>
	/// Include filters are checked three ways below: Includes_Packet gates an object's own packet,
	/// Includes_Parent gates child rows for a given parent type, and IsEnabled gates the per-file
	/// and per-version packets.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
	public required Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { protected get; init; }
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }
	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
	public required Include_DocumentFileVersionCustomFieldValue Include_DocumentFileVersionCustomFieldValue { protected get; init; }
	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
	/// <summary>
	/// Enumerated as-is by GetItemsAsync to supply the objects that ConvertItemAsync receives.
	/// </summary>
	public required ObjectInstanceApiQuery Cache { protected get; init; }
	public required CompanyObjectDefinitionApiCache CompanyObjectDefinitionApiCache { protected get; init; }

	public required ContactCreator ContactCreator { protected get; init; }
	public required EmailAddressCreator EmailAddressCreator { protected get; init; }
	public required PhoneAddressCreator PhoneAddressCreator { protected get; init; }
	public required PostalAddressCreator PostalAddressCreator { protected get; init; }
	public required MatterCreator MatterCreator { protected get; init; }
	public required CustomFieldValueCreator CustomFieldValueCreator { protected get; init; }
	public required ObjectDefinitionApiCache ObjectDefinitions { protected get; init; }
	public required PropertyDefinitionApiCache Properties { protected get; init; }
	public required FolderApiCache Folders { protected get; init; }
	public required ParentIdResolver ParentIdResolver { protected get; init; }

	/// <summary>
	/// Builds folder names from the root down to the given folder by following parent ids through
	/// the folder cache and prepending each one. The walk stops on a null id, on an id already
	/// visited (so a parent cycle cannot loop forever), or on an id missing from the cache, and
	/// returns the folders found so far. Example: folder 9 whose parent is 4, with 4 having no
	/// parent, gives [name of 4, name of 9]. A null Id gives an empty list.
	/// </summary>
	protected LinkedList<string> GetFolderPath(long? Id)
	{
		LinkedList<ValueListItemJson> list_of_folders = new();
		HashSet<long> seen_ids = new();

		long? current_id = Id;
		while (current_id is long given_id)
		{
			if (!seen_ids.Add(given_id)) break;
			if (Folders.ById.TryGetValue(given_id) is not {} folder) break;
			list_of_folders.AddFirst(folder);
			current_id = folder.GetParentId();
		}

		LinkedList<string> path = new(list_of_folders.Select(x => x.Name));
		return path;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ObjectJson Group, QueryExtractorInputContext InputContext, ApiClient ApiClient, VaultJson Scope)
	{
		// If the fresh read returns null, the enumerated item is used instead, so later steps
		// never see a null object.
		ObjectJson? x0_object = await ApiClient.Object.GetAsync(Scope.Id, Group);
		x0_object = x0_object ?? Group;
		// Values are keyed by property id and read below by fixed ids. A missing or differently
		// typed value becomes null through the as casts.
		ImmutableDictionary<long, object?> my_property_values = x0_object.GetPropertyValues();
		GetCustomTypeResult custom_type = ParentIdResolver.GetCustomType(x0_object.Version?.TypeId);
		string my_object_id = AgentHelpers.GetObjectId(x0_object);
		string my_referencecode = x0_object.DisplayId ?? "";
		string my_name = x0_object.Title ?? "";
		AgentHelpers.GetDocumentCategoryId(x0_object.ClassId);
		DateTimeOffset? custom_property_due = my_property_values.TryGetValue(20) as DateTimeOffset?;
		DateTimeOffset? custom_property_followup = my_property_values.TryGetValue(21) as DateTimeOffset?;
		DateTimeOffset? custom_property_date = my_property_values.TryGetValue(27) as DateTimeOffset?;
		LookupJson? custom_property_created_by = my_property_values.TryGetValue(25) as LookupJson;
		LookupJson? custom_property_modified_by = my_property_values.TryGetValue(23) as LookupJson;
		LookupJson? custom_property_owner = my_property_values.TryGetValue(28) as LookupJson;
		// A missing or non-boolean retired value counts as not retired.
		bool custom_property_retired = my_property_values.TryGetValue(32) as bool? ?? false;
		string my_created_by = AgentHelpers.GetUserId(custom_property_created_by?.Id);
		string my_updated_by = AgentHelpers.GetUserId(custom_property_modified_by?.Id);
		string my_owner_by = AgentHelpers.GetUserId(custom_property_owner?.Id);
		// Deleted takes precedence over retired, and an object that is neither keeps the default
		// status.
		PacketStatus my_status = default;
		if (x0_object.Deleted)
		{
			my_status = PacketStatus.Deleted;
		}
		else if (custom_property_retired)
		{
			my_status = PacketStatus.Archived;
		}
			if (Include_Contact.Includes_Packet(custom_type.ActualType))
			{
					string my_serialized_value = SerializeToString(x0_object);
					foreach (Frame frame in ContactCreator.Create(my_object_id, custom_type.CustomType, my_property_values, x0_object, my_status, my_referencecode, my_name, custom_property_due,
						custom_property_followup, custom_property_date, my_created_by, my_updated_by, my_owner_by, my_serialized_value))
					{
						yield return frame;
					}
			}
			// Address, email and phone rows are gated by their own include's parent-type check,
			// independently of whether the contact packet above was emitted.
			if (Include_ContactPostalAddress.Includes_Parent(custom_type.ActualType))
			{
					foreach (Frame frame in PostalAddressCreator.Create(my_object_id, custom_type.CustomType, my_property_values))
					{
						yield return frame;
					}
			}
			if (Include_ContactEmailAddress.Includes_Parent(custom_type.ActualType))
			{
					foreach (Frame frame in EmailAddressCreator.Create(my_object_id, custom_type.CustomType, my_property_values))
					{
						yield return frame;
					}
			}
			if (Include_ContactPhoneNumber.Includes_Parent(custom_type.ActualType))
			{
					foreach (Frame frame in PhoneAddressCreator.Create(my_object_id, custom_type.CustomType, my_property_values))
					{
						yield return frame;
					}
			}
			if (Include_Matter.Includes_Packet(custom_type.ActualType))
			{
					string my_serialized_value = SerializeToString(x0_object);
					foreach (Frame frame in MatterCreator.Create(my_object_id, custom_type.CustomType, my_property_values, x0_object, my_status, my_referencecode, my_name, custom_property_due,
						custom_property_followup, custom_property_date, my_created_by, my_updated_by, my_owner_by, my_serialized_value))
					{
						yield return frame;
					}
			}
			// A single custom field pass serves contacts, matters and custom objects. It runs when
			// any of the three includes accepts this parent type and passes the version's type id
			// along with the ignore list.
			if (Include_ContactCustomFieldValue.Includes_Parent(custom_type.ActualType)
				|| Include_MatterCustomFieldValue.Includes_Parent(custom_type.ActualType)
				|| Include_CustomObjectCustomFieldValue.Includes_Parent(custom_type.ActualType))
			{
					foreach (Frame frame in CustomFieldValueCreator.Create(my_object_id, custom_type.CustomType, my_property_values,
						x0_object.Version?.TypeId, CustomFieldPropertiesToIgnore.PropertyIds))
					{
						yield return frame;
					}
			}
			var my_property_folder_value = my_property_values.TryGetValue(34) as LookupJson;
			LinkedList<string> paths = GetFolderPath(my_property_folder_value?.Id);
			// A null Files array compares as false. With folder chain [A, B] and title T, three
			// files give [A, B, T], while one file stays [A, B].
			bool is_multi_file = x0_object.Files?.Length >= 2;
			if (is_multi_file)
			{
				paths.AddLast(x0_object.Title);
			}
			string my_expression = FolderNames.JoinFolderName(paths);
			// The parent id and type from the resolver become the Parent of every document file
			// frame of this object.
			var (parent_id, (_, parent_type)) = ParentIdResolver.GetParentId(x0_object);
			var Files = x0_object.Files ?? [];
			Dictionary<long, List<(ObjectJson History, FileJson File)>> file_histories = new();
			// History is fetched only when there are files and a version include needs it.
			// Otherwise file_histories stays empty and the version loop yields nothing.
			if (Files.Any() && (Include_DocumentFileVersion.IsEnabled() || Include_DocumentFileVersionCustomFieldValue.IsEnabled(false)))
			{
				var file_history = await ApiClient.Object.GetHistoryAsync(Scope.Id, x0_object);
				HashSet<long> FileIds = Files.Select(x => x.Id).ToHashSet();
				// The history pipeline pairs each history snapshot with its files and keeps only
				// files still on the object. It drops repeats of the same (file id, version),
				// keeping the first, then sorts by version and groups per file id, so each list is
				// ascending. Example: file 7 seen at versions 2, 1, 2, 3 becomes [1, 2, 3] before
				// Include_DocumentFileVersion.Filter trims it.
				file_histories = file_history.SelectMany(x => x.Files.EmptyIfNull(), (x, y) => new { History = x, File = y })
					.Where(x => FileIds.Contains(x.File.Id)).Select(x => (x.History, x.File)).DistinctBy(x => (x.File.Id, x.File.Version)).OrderBy(x => x.File.Version)
						.GroupBy(x => x.File.Id).ToDictionary(x => x.Key, x => Include_DocumentFileVersion.Filter(x).ToList());
			}
			// Each current file yields one document file frame using the object's status, folder
			// path, reference code and users, with dates taken from the file itself.
			foreach (FileJson document_content in Files)
			{
				string document_file_id = AgentHelpers.GetFileId(document_content.Id);
					if (Include_DocumentFile.IsEnabled())
					{
						yield return new Frame<DocumentFilePacket>()
						{
							Original = { Status = my_status, Id = document_file_id, ReferenceCode = my_referencecode,
							Folder = { RelativePath = my_expression }, File = { Name = document_content.Name ?? "",
							Extension = document_content.Extension ?? "" },
							Parent = PolymorphicIds.From(parent_id, parent_type), Created = { At = document_content.CreatedUtc, By = PolymorphicIds.FromUser(my_created_by) },
							Updated = { At = document_content.ChangeTimeUtc, By = PolymorphicIds.FromUser(my_updated_by) }}, Source = { Content = SerializeToString(document_content) }
						}.Create();
					}
					if (Include_DocumentFileCustomFieldValue.IsEnabled())
					{
							// File-level custom fields reuse the object's property values, passing
							// 0 where the object pass passes the version's type id.
							foreach (Frame frame in CustomFieldValueCreator.Create(document_file_id, MigrationDbContextTables.DocumentFilePacket, my_property_values,
								0, CustomFieldPropertiesToIgnore.PropertyIds))
							{
								yield return frame;
							}
					}
			}
			// Versions of all files are flattened in dictionary order; within one file they stay
			// in ascending version order.
			foreach ((ObjectJson file_history, FileJson file) in file_histories.Values.SelectMany(x => x))
			{
				string document_file_id = AgentHelpers.GetFileId(file);
				string my_file_version_id = AgentHelpers.GetFileVersionId(file);
					if (Include_DocumentFileVersion.IsEnabled())
					{
						string? my_acquire_filepath;
						// The cache path is built from "Files", the folderized file id segments,
						// and a name aggregating the file id with the version and extension, so
						// each (file, version) pair gets its own location.
						string[] my_cache_directory_parts =
						[
							"Files",
							..DocumentContentPacket.FolderizeId(file.Id),
							Frame.AggregateId
							(
								$"{file.Id}",
								$"{file.Version}{Extensions.Delimiter}{file.Extension}"
							)
						];
						// The comparer carries the expected timestamps and size of this version
						// alongside the target path. my_acquire_filepath is captured here for the
						// version frame below.
						DocumentFileComparer comparer_downloader = new()
						{
							FullPath = my_acquire_filepath = Include_DocumentContent_CachePath.JoinPath(my_cache_directory_parts),
							Created_At = file.CreatedUtc,
							Updated_At = file.ChangeTimeUtc,
							Size = file.Size
						};
						// The download delegate is handed to the comparer rather than called here.
						// Any exceptions the acquisition returns become frames tagged with the
						// version id and the version table, yielded before the version packet.
						foreach (var frame in Frame.FromExceptions(await comparer_downloader.AcquireAsync(() => ApiClient.File.DownloadAsync(Scope.Id, file_history, file)),
							my_file_version_id, MigrationDbContextTables.DocumentFileVersionPacket))
						{
							yield return frame;
						}
						// The version frame is yielded even after error frames. It points its
						// content at the cache path and uses the file version number as
						// DisplayOrder.
						yield return new Frame<DocumentFileVersionPacket>()
						{
							Original = { Id = my_file_version_id, DisplayOrder = file.Version, Content = { FromPath = my_acquire_filepath }, DocumentFile = { Id = document_file_id },
							Created = { At = file.CreatedUtc, By = PolymorphicIds.FromUser(my_created_by) }, Updated = { At = file.ChangeTimeUtc, By = PolymorphicIds.FromUser(my_updated_by) },
							Meta = { ContentSize = file.Size } }, Source = { Content = SerializeToString(file) }
						}.Create();
					}
					if (Include_DocumentFileVersionCustomFieldValue.IsEnabled())
					{
							// Version custom fields come from the history snapshot's property
							// values rather than the current object's, and pass -500 in the type
							// id position.
							var property_values = file_history.GetPropertyValues();
							foreach (Frame frame in CustomFieldValueCreator.Create(my_file_version_id, MigrationDbContextTables.DocumentFileVersionPacket, property_values,
								-500, CustomFieldPropertiesToIgnore.PropertyIds))
							{
								yield return frame;
							}
					}
			}
	}

	/// <summary>
	/// The injected object query is returned directly as the item source.
	/// </summary>
	protected override IAsyncEnumerable<ObjectJson> GetItemsAsync(ApiClient ApiClient, CancellationToken Token)
	{
		return Cache;
	}
}
