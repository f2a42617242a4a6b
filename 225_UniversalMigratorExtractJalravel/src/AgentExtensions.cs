/*
 * Builds string identifiers for migrated records by prefixing source ids with a per-kind prefix
 * through Frame.PrefixId, or by joining parts through Frame.AggregateId. The string and long?
 * overloads let callers pass either raw text or nullable numbers.
 */
using System;
using System.Linq;
using UniversalMigrator.Extract.Jalravel.Agents;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Extract.Jalravel.Xml;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Jalravel
{
	internal static partial class AgentExtensions
	{
		/// <summary>
		/// Prefixes for identifiers; for example, the document ids nest under Client and the user
		/// ids under Employee.
		/// </summary>
		public static string Jalravel_Id_Client { get; } = "Client";
		public static string Jalravel_Id_Employee { get; } = "Employee";
		public static string Jalravel_Id_Entity { get; } = "Entity";
		public static string Jalravel_Id_Role { get; } = "Role";
		public static string Jalravel_Id_Matter { get; } = "Matter";

		public static string GetCustomFieldGroupId(string ParentType, string ModelSqlTable, string Name)
		{
			return
				Frame.AggregateId(
					ParentType,
					ModelSqlTable,
					Name
				);
		}
		
		/// <summary>
		/// This has the same three-part shape as the group id, so equal arguments give equal group
		/// and definition ids.
		/// </summary>
		public static string GetCustomFieldDefinitionId(string ParentType, string ModelSqlClass, string Name)
		{
			return
				Frame.AggregateId(
					ParentType,
					ModelSqlClass,
					Name
				);
		}

		public static string GetCustomFieldOptionId(string CustomFieldDefinitionId, string Text)
		{
			return
				Frame.PrefixId(CustomFieldDefinitionId, Text);
		}

		/// <summary>
		/// Normalises a missing or zero id to an empty string before prefixing. It is applied only
		/// by the string overloads of GetUserId and GetClientId.
		/// </summary>
		private static string SafeId(string Id) {
			string SafeId = Id ?? String.Empty;

			if (SafeId == "0")
				SafeId = String.Empty;

			return SafeId;
		}

		/// <summary>
		/// Interpolating a null long? produces an empty string, so both null and 0 end up as an
		/// empty id part in the string overload.
		/// </summary>
		public static string GetUserId(this long? Id)
		{
			return GetUserId($"{Id}");
		}

		public static string GetClientId(long? Id)
		{
			return GetClientId($"{Id}");
		}

		/// <summary>
		/// Orders the entity ids linked to the client and uses the first, which is the smallest.
		/// This makes the choice stable when a client maps to several entities. It returns an empty
		/// string when there are none.
		/// </summary>
		public static string GetEntityIdFromClientId(this long? Id, ClientToEntityLookup Lookup)
		{
			var EntityId = String.Empty;
			var EntityIds = Lookup.ByIds.TryGetValue(Id).Order().ToList();

			if (EntityIds.Any()) 
				EntityId = GetEntityId(EntityIds.First());

			return EntityId;
		}

		public static string GetDocumentLibraryId(this long? Id)
		{
			return Frame.PrefixId($"{Jalravel_Id_Client}.DocumentLibrary", Id);
		}

		public static string GetDocumentFileId(long? Id)
		{
			return Frame.PrefixId($"{Jalravel_Id_Client}.DocumentFile", Id);
		}

		public static string GetDocumentFolderId(long? Id)
		{
			return Frame.PrefixId($"{Jalravel_Id_Client}.DocumentFolder", Id);
		}

		public static string GetDocumentFileVersionId(long? Id)
		{
			return Frame.PrefixId($"{Jalravel_Id_Client}.DocumentFileVersion", Id);
		}

		public static string GetContactId(long? Id)
		{
			return Frame.PrefixId("Contact.Contact", Id);
		}

		public static string GetContactCategoryId(this long? Id)
		{
			return Frame.PrefixId("Contact.Category", Id);
		}
		
		public static string GetUserId(string Id)
		{
			return Frame.PrefixId(Jalravel_Id_Employee, SafeId(Id));
		}

		public static string GetClientId(string Id)
		{
			return Frame.PrefixId(Jalravel_Id_Client, SafeId(Id));
		}

		public static string GetUserGroupId(this long? Id)
		{
			return Frame.PrefixId($"{Jalravel_Id_Employee}.UserGroup", Id);
		}

		public static string GetUserRoleId(long? Id)
		{
			return Frame.PrefixId($"{Jalravel_Id_Employee}.UserRole", Id);
		}

		public static string GetEntityId(long? Id)
		{
			var Entity = Frame.PrefixId("Entity.Entity", Id);

			return Entity;
		}

		public static string GetMatterId(this long? Id)
		{
			return Frame.PrefixId($"{Jalravel_Id_Matter}.Matter", Id);
		}

		public static string GetCourtId(long? Id)
		{
			return Frame.PrefixId($"{Jalravel_Id_Matter}.Court", Id);
		}

		/// <summary>
		/// Blank parts are dropped before aggregating; for example, Category "Civil" with an empty
		/// Instance aggregates only "Civil".
		/// </summary>
		public static string GetPracticeAreaId(this string Category, string Instance)
		{
			return
				Frame.AggregateId(
					new[] {
						Category,
						Instance,
					}.WhereIsNotBlank()
				);
		}
	}
}
