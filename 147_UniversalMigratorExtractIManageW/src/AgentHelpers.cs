using System.Text.Json;
using UniversalMigrator.Common.IManageWork.Caching;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.Frame;

namespace UniversalMigrator.Extract.IManageWork
{
    /// <summary>
    /// A compilation of agent helpers.
    /// </summary>
    internal static partial class AgentHelpers
    {
        /// <summary>
        /// Given <paramref name="Content"/>, serialize it using an <see cref="ApiClientSerializer"/> and produce a <see cref="string"/>.
        /// </summary>
        public static string Serialize<T>(this T Content) => StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(Content);

        /// <summary>
        /// The first pair whose id and type are both set, or a blank pair.
        /// </summary>
        public static (string Id, string Type) FirstValidOrBlank(this IEnumerable<(string Id, string Type)> This) => PolymorphicIds.FirstValidOrBlank(This);

        /// <summary>
        /// Assuming <paramref name="Index"/>, gets an indexed field ID for usage in received activity results.
        /// </summary>
        public static string GetCustomId(int Index) => $"PL-Custom{Index}";

        /// <summary>
        /// Assuming <paramref name="Index"/> and some <paramref name="Value1"/>, builds an indexed field value string for
        /// usage in received activity results.
        /// </summary>
        /// <param name="Index">Any Custom ID, corresponding to HostFieldDefinitionId, where that field's <i>only</i> parent is the "document" Parent.</param>
        public static string GetCustomValues_Picklist(int Index, string Value1, bool AllowInvalid = false)
        {
            // Starts as QueryWhereNotFoundResultNone, so a skipped value yields that marker rather
            // than a null. GetCustomValues then drops any result that is blank.
            var Value = QueryWhereNotFoundResultNone;

            // Only Value1 decides whether to build the value. AllowInvalid forces it even when
            // Value1 is blank, so AggregateId may then get a blank part.
            if (Value1.IsNotBlank() || AllowInvalid)
                Value = AggregateId(GetCustomId(Index), Value1);

            // Returns either the marker or AggregateId(GetCustomId(Index), Value1). For example,
            // Index 3 with "X" gives AggregateId("PL-Custom3", "X").
            return Value;
        }

        /// <summary>
        /// Assuming <paramref name="Index1"/>, gets an indexed field ID for usage in received activity results.<br></br>
        /// Also assuming some <paramref name="Value1"/> and <paramref name="Value2"/> builds an indexed field value string for
        /// usage in received activity results.
        /// </summary>
        /// <param name="Index1">Any Custom ID, corresponding to HostFieldDefinitionId, where that field's <i>primary</i> parent is the "document" Parent.</param>
        public static string GetCustomValues_Picklist(int Index1, string Value1, string Value2, bool AllowInvalid = false)
        {
            // Same fallback as the single-value overload. This overload is for a child picklist
            // whose value is qualified by its parent's value.
            var Value = QueryWhereNotFoundResultNone;

            // Only the child Value2 is checked, never the parent Value1. A child with a blank
            // parent is still aggregated, while a parent with a blank child yields the marker.
            // Fields 2 and 30 rely on this, pairing with 1 and 29.
            if (Value2.IsNotBlank() || AllowInvalid)
                Value = AggregateId(GetCustomId(Index1), Value1, Value2);

            // For example, Index1 2 with "A" and "B" gives AggregateId("PL-Custom2", "A", "B").
            // The parent value is part of the ID, so the same child under two parents gives two
            // IDs.
            return Value;
        }

        /// <summary>
        /// Get dynamic custom field key-value pairs from <see cref="ProfileSummaryJson"/>.
        /// </summary>
        public static Dictionary<int, string> GetCustomValues(this ProfileSummaryJson This) =>
        (
            from x in new[]
            {
                (1, GetCustomValues_Picklist(1, This.Custom1)),
                (2, GetCustomValues_Picklist(2, This.Custom1, This.Custom2)),
                (3, GetCustomValues_Picklist(3, This.Custom3)),
                (4, GetCustomValues_Picklist(4, This.Custom4)),
                (5, GetCustomValues_Picklist(5, This.Custom5)),
                (6, GetCustomValues_Picklist(6, This.Custom6)),
                (7, GetCustomValues_Picklist(7, This.Custom7)),
                (8, GetCustomValues_Picklist(8, This.Custom8)),
                (9, GetCustomValues_Picklist(9, This.Custom9)),
                (10, GetCustomValues_Picklist(10, This.Custom10)),
                (11, GetCustomValues_Picklist(11, This.Custom11)),
                (12, GetCustomValues_Picklist(12, This.Custom12)),
                (13, CustomFieldValuePacket.StringValue(This.Custom13)),
                (14, CustomFieldValuePacket.StringValue(This.Custom14)),
                (15, CustomFieldValuePacket.StringValue(This.Custom15)),
                (16, CustomFieldValuePacket.StringValue(This.Custom16)),
                (17, CustomFieldValuePacket.StringValue(This.Custom17)),
                (18, CustomFieldValuePacket.StringValue(This.Custom18)),
                (19, CustomFieldValuePacket.StringValue(This.Custom19)),
                (20, CustomFieldValuePacket.StringValue(This.Custom20)),
                (21, CustomFieldValuePacket.StringValue(This.Custom21)),
                (22, CustomFieldValuePacket.StringValue(This.Custom22)),
                (23, CustomFieldValuePacket.StringValue(This.Custom23)),
                (24, CustomFieldValuePacket.StringValue(This.Custom24)),
                (25, CustomFieldValuePacket.StringValue(This.Custom25)),
                (26, CustomFieldValuePacket.StringValue(This.Custom26)),
                (27, CustomFieldValuePacket.StringValue(This.Custom27)),
                (28, CustomFieldValuePacket.StringValue(This.Custom28)),
                (29, GetCustomValues_Picklist(29, This.Custom29)),
                (30, GetCustomValues_Picklist(30, This.Custom29, This.Custom30)),
            }
            where x.Item2.IsNotBlank()
            select x
        ).ToDictionary();

        /// <summary>
        /// Attempt to construct a document category ID.
        /// </summary>
        /// <param name="Class">Category "Document Class".</param>
        public static string GetDocumentCategoryId(string Class) =>
            GetDocumentCategoryId(Class, default);

        /// <summary>
        /// Attempt to construct a document subcategory ID.
        /// </summary>
        /// <param name="Class">Category "Document Class".</param>
        /// <param name="SubClass">Category "Document SubClass".</param>
        public static string GetDocumentCategoryId(string Class, string SubClass) =>
            AggregateId(new[] { Class, SubClass }.WhereIsNotBlank().ToArray());

        /// <summary>
        /// Attempt to get the header ID from one of 3 custom fields, for a <i>polymorphic</i> association field.
        /// <para>Unlike modern methods, this method <b><i><u>does not</u></i></b> have access to the <see cref="MigrationDbContext"/>.
        /// </para>
        /// </summary>
        public static (string, string) GetParentId(string WorkspaceId, string Custom1, string Custom2) =>
        new (string, string)[]
        {
            new
            (
                GetMatterId_FromWorkspace(WorkspaceId),
                MigrationDbContextTables.MatterPacket
            )
            ,
            new
            (
                GetMatterId_FromCustom2(Custom1, Custom2),
                MigrationDbContextTables.MatterPacket
            )
            ,
            new
            (
                GetContactId_FromCustom1(Custom1),
                MigrationDbContextTables.ContactPacket
            )
            ,
        }.FirstValidOrBlank();

        /// <summary>
        /// Attempt to get the header ID from <see cref="DocumentProfileSummary.WorkspaceId"/>, returning
        /// <i>only</i> a <see cref="MatterPacket"/> value, or blank, from the provided <paramref name="WorkspaceId"/>.
        /// </summary>
        /// <param name="WorkspaceId"><see cref="DocumentProfileSummary.WorkspaceId"/> value.</param>
        public static (string, string) GetParentId_FromWorkspace(string WorkspaceId) =>
        new (string, string)[]
        {
            new
            (
                GetMatterId_FromWorkspace(WorkspaceId),
                MigrationDbContextTables.MatterPacket
            ),
        }.FirstValidOrBlank();

        /// <summary>
        /// Attempt to get the header ID from <see cref="DocumentProfileSummary.MatterId"/> and <see cref="DocumentProfileSummary.ClientId"/>, returning
        /// <i>either</i> a <see cref="MatterPacket"/> value, <i>or</i> a <see cref="ContactPacket"/>, or blank, from the provided <paramref name="Custom1"/> and/or <paramref name="Custom2"/>.
        /// <para>Don't use this method if you have a workspace ID! Instead, use <see cref="GetMatterId_FromWorkspace(string)"/>, or
        /// <seealso cref="GetParentId_FromWorkspace(string)"/>
        /// </para>
        /// </summary>
        /// <param name="Custom1"><see cref="DocumentProfileSummary.MatterId"/> value.</param>
        /// <param name="Custom2"><see cref="DocumentProfileSummary.ClientId"/> value.</param>
        public static (string, string) GetParentId_FromCustoms(string Custom1, string Custom2) =>
        new (string, string)[]
        {
            new
            (
                GetMatterId_FromCustom2(Custom1, Custom2),
                MigrationDbContextTables.MatterPacket
            ),
            new
            (
                GetContactId_FromCustom1(Custom1),
                MigrationDbContextTables.ContactPacket
            ),
        }.FirstValidOrBlank();

        /// <summary>
        /// Attempt to get the header ID from <see cref="DocumentProfileSummary.MatterId"/> and <see cref="DocumentProfileSummary.ClientId"/>, returning
        /// <i>only</i> a <see cref="MatterPacket"/> value, or blank, from the provided <paramref name="Custom1"/> and/or <paramref name="Custom2"/>.
        /// <para>Don't use this method if you have a workspace ID! Instead, use <see cref="GetMatterId_FromWorkspace(string)"/>, or
        /// <seealso cref="GetParentId_FromWorkspace(string)"/>
        /// </para>
        /// </summary>
        /// <param name="Custom1"><see cref="DocumentProfileSummary.MatterId"/> value.</param>
        /// <param name="Custom2"><see cref="DocumentProfileSummary.ClientId"/> value.</param>
        public static (string, string) GetParentId_FromCustom2(string Custom1, string Custom2) =>
        new (string, string)[]
        {
            new
            (
                GetMatterId_FromCustom2(Custom1, Custom2),
                MigrationDbContextTables.MatterPacket
            ),
        }.FirstValidOrBlank();

        /// <summary>
        /// Attempt to get the header ID from <see cref="DocumentProfileSummary.MatterId"/>, returning
        /// <i>only</i> a <see cref="ContactPacket"/> value, or blank, from the provided <paramref name="Custom1"/>.
        /// </summary>
        /// <param name="Custom1"><see cref="DocumentProfileSummary.MatterId"/> value.</param>
        public static (string, string) GetParentId_FromCustom1(string Custom1) =>
        new (string, string)[]
        {
            new
            (
                GetContactId_FromCustom1(Custom1),
                MigrationDbContextTables.ContactPacket
            ),
        }.FirstValidOrBlank();

        /// <summary>
        /// Attempt to get the contact ID from <see cref="DocumentProfileSummary.ClientId"/>.
        /// <para>Don't use this method if you have a workspace ID! Instead, use <see cref="GetMatterId_FromWorkspace(string)"/>, or
        /// <seealso cref="GetParentId_FromWorkspace(string)"/>
        /// </para>
        /// </summary>
        /// <param name="Custom1"><see cref="DocumentProfileSummary.ClientId"/> value.</param>
        public static string GetContactId_FromCustom1(string Custom1) => Custom1 ?? QueryWhereNotFoundResultNone;

        /// <summary>
        /// Given a user ID, try to get a valid user ID.
        /// </summary>
        public static string GetUserId(this string Id) => Id ?? QueryWhereNotFoundResultNone;

        /// <summary>
        /// Given a library group ID, try to get a valid library group ID.
        /// </summary>
        public static string GetLibraryGroupId(this string Id) => Id ?? QueryWhereNotFoundResultNone;

        /// <summary>
        /// Attempt to get the matter ID from <see cref="DocumentProfileSummary.WorkspaceId"/> and <see cref="DocumentProfileSummary.Custom2"/>.
        /// </summary>
        public static string GetMatterId(string WorkspaceId, string Custom1, string Custom2) =>
            new[] { GetMatterId_FromWorkspace(WorkspaceId), GetMatterId_FromCustom2(Custom1, Custom2) }
            .WhereIsNotBlank()
            .Coalesce();

        /// <summary>
        /// Attempt to get the matter ID from <see cref="DocumentProfileSummary.Custom1"/> and <see cref="DocumentProfileSummary.Custom2"/>.
        /// </summary>
        public static string GetMatterId_FromCustom2(string Custom1, string Custom2)
        {
            // Falls back to the marker whenever either part is missing, so a half-filled pair
            // never produces a matter ID.
            var Value = QueryWhereNotFoundResultNone;

            // Both parts are required because the matter ID is built from the pair. ("C1", "M1")
            // gives AggregateId("C1", "M1"), while ("C1", "") or (null, "M1") gives the marker.
            // GetParentId_FromCustoms then moves on to the contact candidate.
            if (Custom1.IsNotBlank() && Custom2.IsNotBlank())
                Value = AggregateId(Custom1, Custom2);

            // Callers such as GetMatterId drop blank results with WhereIsNotBlank before
            // coalescing with the workspace-based ID.
            return Value;
        }

        /// <summary>
        /// Attempt to get the matter ID from <see cref="QueryWhere.WorkspaceId"/>.
        /// </summary>
        public static string GetMatterId_FromWorkspace(string WorkspaceId) => WorkspaceId ?? QueryWhereNotFoundResultNone;

        /// <summary>
        /// Given a cached API profiles collection and a <see cref="DocumentProfileSummaryJson.AuthorId"/>,
        /// or a <see cref="DocumentFormActivityResultJson.AccountId"/>,
        /// try to fix its user ID.<para></para>
        /// Read more information as to why this is necessary in comments to <see cref="IManageWorkClientBase.GetUserId(IEnumerable{Task{LibraryUserApiCache_ById{LibraryUserJson}?}})"/>.
        /// </summary>
        public static string FixUserId(string? Input, LibraryUserApiCache_ById LibraryUsers)
        {
            // A null Input becomes the marker. A non-null Input that is not found in the cache is
            // returned unchanged, not replaced.
            var Value = Input ?? QueryWhereNotFoundResultNone;

            // The lookup uses Input, not Value, and takes the first matching profile. When a
            // profile matches, its own Id replaces Input, and a profile with a null Id yields the
            // marker rather than the original input.
            if (LibraryUsers.ByIds.TryGetValue(Input, default).FirstOrDefault() is { } UserProfile)
                Value = UserProfile.Id ?? QueryWhereNotFoundResultNone;

            // The result is either the cached profile's Id, the unchanged input, or the marker.
            return Value;
        }
    }
}
