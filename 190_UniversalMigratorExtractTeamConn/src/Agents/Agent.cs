/*
 * Serves as the base for TeamConnect extraction agents. Each agent streams its rows of type TData
 * from the legacy database and turns legacy keys into prefixed target IDs through Frame.PrefixId.
 * Static helpers look up category and category-type presets in caches that callers pass in, and
 * return a fallback instead of throwing when the cache, the key or the entry is missing. LegacyDb
 * and TargetTimeZone are required init-only dependencies, so they must be set in the object
 * initializer before any method runs, and only derived agents can read them.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TeamConnect.Agents
{
    internal abstract partial class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
    {

        #region Dependencies

        /// <summary>
        /// Supplies every item this agent extracts; see GetItemsAsync.
        /// </summary>
        public required LegacyDatabase LegacyDb { protected get; init; }

        public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

        #endregion

        #region Tools

        /// <summary>
        /// A null ById, a null key or a missing entry all give default(CategoryPresetType), so
        /// callers cannot tell "unknown" from a real default preset type.
        /// </summary>
        protected static CategoryPresetType GetCategoryTypePresetEtityTypeByCategoryId(CategoryTypePresetCache CategoryPresetTypes, long? CategoryType_Id)
        {
            return CategoryPresetTypes.ById?.TryGetValue(CategoryType_Id)?.CategoryTypePresetType ?? default;
        }

        /// <summary>
        /// Because a lookup that fails yields default, asking for the default preset type returns
        /// true for an unknown or null CategoryType_Id.
        /// </summary>
        protected static bool IncludeCategoryPresetType_ByCategoryIdAndPresetType(long? CategoryType_Id, CategoryTypePresetCache CategoryPresetTypes, CategoryPresetType CategoryPresetType)
        {
            return (GetCategoryTypePresetEtityTypeByCategoryId(CategoryPresetTypes, CategoryType_Id) == CategoryPresetType);
        }

        /// <summary>
        /// Returns the category's CategoryType_Id, or null when the cache has no ById or no entry
        /// for CategoryId.
        /// </summary>
        protected static long? GetCategoryTypeIdByCategoryId(CategoryPresetCache Categories, long? CategoryId)
        {
            var Result = Categories.ById?.TryGetValue(CategoryId)?.CategoryType_Id;
            if (Result == null) { return null; }
            return Result;
        }

        /// <summary>
        /// Falls back to the literal "Unknown" so the subject string is never null for a missing
        /// category.
        /// </summary>
        protected static string GetCategorySubjectById(CategoryPresetCache Categories, long? CategoryId)
        {
            return Categories.ById?.TryGetValue(CategoryId)?.Subject ?? "Unknown";
        }

        protected static string GetCategoryTypeSubjectById(CategoryTypePresetCache CategoryTypes, long? CategoryTypeId)
        {
            return CategoryTypes.ById?.TryGetValue(CategoryTypeId)?.Subject ?? "Unknown";
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Every derived agent reads its items straight from the legacy database for its own TData,
        /// and the token is passed through to the query.
        /// </summary>
        protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
        {
            return LegacyDb.ListAsync<TData>(Token);
        }

        #endregion

        #region IDs

        /// <summary>
        /// Each entity kind has its own prefix, so the same legacy key (for example 42) gives
        /// different target IDs for a user and for a contact.
        /// </summary>
        protected static string GetUserId(long? Id)
        {
            return Frame.PrefixId("user", Id);
        }

        protected static string GetUserCategoryId(long? Id)
        {
            return Frame.PrefixId("category", Id);
        }

        protected static string GetUserCategoryParticipatingUserId(long? Id)
        {
            return Frame.PrefixId("usercategooryparticipatinguser", Id);
        }

        protected static string GetCategoryPresetId(long? Id)
        {
            return Frame.PrefixId("categorypreset", Id);
        }

        protected static string GetContactId(long? Id)
        {
            return Frame.PrefixId("contact", Id);
        }

        protected static string GetCurrencyPresetId(long? Id)
        {
            return Frame.PrefixId("currencypreset", Id);
        }

        protected static string GetPostalAddressId(long? Id)
        {
            return Frame.PrefixId("postaladdress", Id);
        }

        protected static string GetAddressEmailId(long? Id)
        {
            return Frame.PrefixId("addressemail", Id);
        }

        protected static string GetAddressFaxId(long? Id)
        {
            return Frame.PrefixId("addressfax", Id);
        }

        protected static string GetAddressWebId(long? Id)
        {
            return Frame.PrefixId("addressweb", Id);
        }

        protected static string GetAddressPhoneId(long? Id)
        {
            return Frame.PrefixId("addressphone", Id);
        }

        protected static string GetNoteId(long? Id)
        {
            return Frame.PrefixId("note", Id);
        }

        protected static string GetTaskEntryId(long? Id)
        {
            return Frame.PrefixId("taskentry", Id);
        }

        protected static string GetProjectId(long? Id)
        {
            return Frame.PrefixId("project", Id);
        }

        protected static string GetProjectParticipatingContactId(long? Id)
        {
            return Frame.PrefixId("projectparticipatingcontact", Id);
        }

        protected static string GetCalendarEntryId(long? Id)
        {
            return Frame.PrefixId("calendarentry", Id);
        }

        /// <summary>
        /// The parent type is the prefix and the field name is the value, so definitions are keyed
        /// by name within a parent type rather than by a numeric key.
        /// </summary>
        protected static string GetCustomFieldDefinitionId(string ParentType, string Name)
        {
            return Frame.PrefixId(ParentType, Name);
        }

        protected static string GetCustomFieldId(long? Id)
        {
            return Frame.PrefixId("customfield", Id);
        }

        protected static string GetCustomFieldPresetId(long? Id)
        {
            return Frame.PrefixId("customfieldpreset", Id);
        }

        #endregion

        /// <summary>
        /// nameof makes the value the string "Custom_Matter_IsElectronic", a fixed key that derived
        /// agents can share.
        /// </summary>
        protected static string Custom_Matter_IsElectronic { get; } = nameof(Custom_Matter_IsElectronic);
    }
}
