using CYNOVIA.FenviRex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using static System.Text.Json.StaticJsonSerializer<CYNOVIA.FenviRex.ApiClientSerializer>;

namespace UniversalMigrator.Extract.FenviRex.Agents;

/// <summary>
/// Represents an agent that queries and processes data extracted from an FenviRex instance.
/// </summary>
/// <typeparam name="TData">
/// Type of data that the agent processes.
/// </typeparam>
/// <typeparam name="TOptions">
/// Type of options specifying the source data to process.
/// </typeparam>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
	/// <summary>
	/// The collection of authenticated FenviRex API clients for this agent.
	/// </summary>
	public required ApiClientInfoResults ApiClients
	{
		protected get; init;
	}

	/// <summary>
	/// Returns the maximum concurrent number of items to process in parallel.
	/// </summary>
	protected override int? Maximum_Concurrent_Items()
	{
		// Items are processed with the concurrency limit shared by web requests.
		return AgentConcurrency.WebRequests;
	}

	/// <summary>
	/// Represents the unknown id.
	/// </summary>
	protected static string UnknownId
	{
		// Computed once from the serializer instance's string form and shared by every agent of
		// the same closed generic type.
		get;
	} = $"{Instance}";

	/// <summary>
	/// Serializes the given object using FenviRex JSON serializer.
	/// </summary>
	/// <typeparam name="T">
	/// Type of the object to serialize.
	/// </typeparam>
	/// <param name="Content">
	/// The object to serialize.
	/// </param>
	/// <returns>
	/// The serialized JSON string.
	/// </returns>
	protected static string Serialize<T>(T Content)
	{
		return Instance.Serialize(Content);
	}

	/// <summary>
	/// Checks whether the given participant id exists in the cache.
	/// </summary>
	/// <param name="Cache">
	/// The user cache.
	/// </param>
	/// <param name="ParticipantId">
	/// The participant id to check.
	/// </param>
	/// <returns>
	/// True if the participant id exists, otherwise false.
	/// </returns> 
	protected static bool IsParticipantUser(UserApiCache_ByContactId Cache, long? ParticipantId)
	{
		// A null participant id is passed to the lookup as is; the result is true only when the
		// lookup yields at least one user.
		return Cache.ByIds.TryGetValue(ParticipantId).Any();
	}

	/// <summary>
	/// Returns the contact document folder path for the folder with the given id.
	/// </summary>
	/// <param name="Cache">
	/// The folder cache.
	/// </param>
	/// <param name="FolderId">
	/// The id of the folder for which to return the folder path.
	/// </param>
	/// <returns>
	/// The folder path for the given folder.
	/// </returns>
	/// <remarks>
	/// Returns an empty linked list when none of the folders exist.
	/// </remarks>
	protected static LinkedList<ContactDocumentFolderJson> FolderPath(ContactDocumentFolderApiCache Cache, long? FolderId)
	{
		// The list is filled from the leaf upward, so AddFirst leaves the root folder first and
		// the requested folder last.
		LinkedList<ContactDocumentFolderJson> Path = new();

		// The walk ends at a folder with no parent link, or early at the first id missing from the
		// cache; a broken chain yields only the part below the gap, and a null id yields an empty
		// list.
		while (FolderId is not null)
		{
			// A cache miss is not an error here: the path found so far is returned as is.
			if (Cache.ById.TryGetValue(FolderId.Value) is not ContactDocumentFolderJson Folder)
			{
				break;
			}

			Path.AddFirst(Folder);

			// There is no guard against a parent chain that loops back on itself, so such data
			// would never end this loop.
			FolderId = Folder.Links?.ParentFolder;
		}

		return Path;
	}

	/// <summary>
	/// Returns the contact document folder path parts for the folder with the given path.
	/// </summary>
	/// <param name="Path">
	/// The folder path for which to return the folder path parts.
	/// </param>
	/// <returns>
	/// The folder path parts for the given folder.
	/// </returns>
	protected static List<string> FolderPathParts(IEnumerable<ContactDocumentFolderJson> Path)
	{
		// Names are taken in list order, root first, so the joined path reads from the top folder
		// down.
		return Path.Select(x => x.Name).ToList();
	}

	/// <summary>
	/// Gets the contact document folder path for the given folder path.
	/// </summary>
	/// <param name="Path">
	/// The folder path for which to return the folder path.
	/// </param>
	/// <returns>
	/// The folder path for the given folder path.
	/// </returns>
	protected static string GetFolderPath(IEnumerable<ContactDocumentFolderJson> Path)
	{
		return FolderNames.JoinFolderName(FolderPathParts(Path));
	}

	/// <summary>
	/// Gets the contact document folder path for the given folder id.
	/// </summary>
	/// <param name="Cache">
	/// The folder cache.
	/// </param>
	/// <param name="FolderId">
	/// The folder id for which to return the folder path.
	/// </param>
	/// <returns>
	/// The folder path for the given folder.
	/// </returns>
	protected static string GetFolderPath(ContactDocumentFolderApiCache Cache, long? FolderId)
	{
		// An unknown or null folder id gives the join of zero parts rather than an exception.
		return GetFolderPath(FolderPath(Cache, FolderId));
	}

	/// <summary>
	/// Returns the matter document folder path for the folder with the given id.
	/// </summary>
	/// <param name="Cache">
	/// The folder cache.
	/// </param>
	/// <param name="FolderId">
	/// The id of the folder for which to return the folder path.
	/// </param>
	/// <returns>
	/// The folder path for the given folder.
	/// </returns>
	/// <remarks>
	/// Returns an empty linked list when none of the folders exist.
	/// </remarks>
	protected static LinkedList<MatterDocumentFolderJson> FolderPath(MatterDocumentFolderApiCache Cache, long? FolderId)
	{
		// Same leaf-to-root walk as the contact folder version, with AddFirst putting the root at
		// the head of the list.
		LinkedList<MatterDocumentFolderJson> Path = new();

		// Stops at the first missing folder or missing parent link; a null id returns an empty
		// list.
		while (FolderId is not null)
		{
			if (Cache.ById.TryGetValue(FolderId.Value) is not MatterDocumentFolderJson Folder)
			{
				break;
			}

			Path.AddFirst(Folder);

			FolderId = Folder.Links?.ParentFolder;
		}

		return Path;
	}

	/// <summary>
	/// Returns the matter document folder path parts for the folder with the given path.
	/// </summary>
	/// <param name="Path">
	/// The folder path for which to return the folder path parts.
	/// </param>
	/// <returns>
	/// The folder path parts for the given folder.
	/// </returns>
	protected static List<string> FolderPathParts(IEnumerable<MatterDocumentFolderJson> Path)
	{
		return Path.Select(x => x.Name).ToList();
	}

	/// <summary>
	/// Gets the matter document folder path for the given folder path.
	/// </summary>
	/// <param name="Path">
	/// The folder path for which to return the folder path.
	/// </param>
	/// <returns>
	/// The folder path for the given folder path.
	/// </returns>
	protected static string GetFolderPath(IEnumerable<MatterDocumentFolderJson> Path)
	{
		return FolderNames.JoinFolderName(FolderPathParts(Path));
	}

	/// <summary>
	/// Gets the matter document folder path for the given folder id.
	/// </summary>
	/// <param name="Cache">
	/// The folder cache.
	/// </param>
	/// <param name="FolderId">
	/// The folder id for which to return the folder path.
	/// </param>
	/// <returns>
	/// The folder path for the given folder.
	/// </returns>
	protected static string GetFolderPath(MatterDocumentFolderApiCache Cache, long? FolderId)
	{
		return GetFolderPath(FolderPath(Cache, FolderId));
	}

	/// <summary>
	/// Gets the folder path for the given folder path parts.
	/// </summary>
	/// <param name="Path">
	/// The folder path parts to join.
	/// </param>
	/// <returns>
	/// The joined folder path.
	/// </returns>
	protected static string GetFolderPath(IEnumerable<string> Path)
	{
		return FolderNames.JoinFolderName(Path);
	}

	/// <summary>
	/// Returns the custom field definition packet kind for the given custom field definition data type.
	/// </summary>
	/// <param name="Input">
	/// The custom field definition data type to convert.
	/// </param>
	/// <returns>
	/// The resulting string.
	/// </returns>
	protected static string GetCustomFieldDefinitionType(CustomFieldDefinitionDataType Input)
	{
		// Most data types map to a packet kind, but single and multiple drop-downs map to the
		// preset packet table, participants to the contact packet table and appointments to the
		// calendar entry packet table, so the result can name either a kind or a table.
		return Input switch
		{
			CustomFieldDefinitionDataType.Boolean => CustomFieldDefinitionPacketKind.CheckBox,
			CustomFieldDefinitionDataType.Date => CustomFieldDefinitionPacketKind.Date,
			CustomFieldDefinitionDataType.DateNM => CustomFieldDefinitionPacketKind.Date,
			CustomFieldDefinitionDataType.DateTimeNM => CustomFieldDefinitionPacketKind.DateTime,
			CustomFieldDefinitionDataType.DateTime => CustomFieldDefinitionPacketKind.DateTime,
			CustomFieldDefinitionDataType.DropDown => MigrationDbContextTables.CustomFieldPresetPacket,
			CustomFieldDefinitionDataType.DropDownMulti => MigrationDbContextTables.CustomFieldPresetPacket,
			CustomFieldDefinitionDataType.HtmlReadOnly => CustomFieldDefinitionPacketKind.HtmlArea,
			CustomFieldDefinitionDataType.Money => CustomFieldDefinitionPacketKind.Money,
			CustomFieldDefinitionDataType.Str255Protected => CustomFieldDefinitionPacketKind.TextLine,
			CustomFieldDefinitionDataType.Str255 => CustomFieldDefinitionPacketKind.TextLine,
			CustomFieldDefinitionDataType.TextArea => CustomFieldDefinitionPacketKind.TextArea,
			CustomFieldDefinitionDataType.Number => CustomFieldDefinitionPacketKind.Number,
			CustomFieldDefinitionDataType.AutoNumber => CustomFieldDefinitionPacketKind.Integer,
			CustomFieldDefinitionDataType.AutoNumberDC => CustomFieldDefinitionPacketKind.Integer,
			CustomFieldDefinitionDataType.Participant => MigrationDbContextTables.ContactPacket,
			CustomFieldDefinitionDataType.Appointment => MigrationDbContextTables.CalendarEntryPacket,
			_ => CustomFieldDefinitionPacketKind.TextLine,
		};
	}
}
