/*
 * Converts each source department into up to two output packets, a user category and a practice
 * area, each yielded only when its own include option is enabled. Both packets share the
 * identifier derived from the department id. They also share the subject and description of the
 * department picklist entry found by the department's reference code.
 */
using System.Xml.XPath;
using System.Security.Cryptography;

using UniversalMigrator;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Linkers;
using UniversalMigrator.Data.Readers;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using UniversalMigrator.Extract.MatterSphere.Legacy;
namespace UniversalMigrator.Extract.MatterSphere.Agents
{
    // The resulting output store.
    using Destination = LegacySchema;

    // The resulting output.
    using Output = object;

    internal class DepartmentAgent : Agent<Department, Include_Any>
    {
        /// <summary>
        /// Indicate if <see cref="UserCategoryPacket"/> should be migrated or not.
        /// </summary>
        public required Include_UserCategory Include_UserCategory { protected get; init; }

        /// <summary>
        /// Indicate if <see cref="PracticeAreaPacket"/> should be migrated or not.
        /// </summary>
        public required Include_PracticeArea Include_PracticeArea { protected get; init; }

        /// <summary>
        /// Picklist entries looked up by type and code; queried once per department in
        /// ConvertItemAsync.
        /// </summary>
        public required PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }

        /// <summary>
        /// Yields zero, one or two packets; with both options disabled nothing is yielded, though
        /// the id and the lookup are still computed first.
        /// </summary>
        protected override async IAsyncEnumerable<Output> ConvertItemAsync(Department Input, QueryExtractorInputContext InputContext)
        {
            var departmentId = AgentExtensions.GetDepartmentId(Input.Id);

            // Only the first matching entry is used; when none matches, item is null and Subject
            // and Description below fall back to empty strings.
            var item = Picklists.GetByIds(PicklistItemTypes.Department, Input.ReferenceCode).FirstOrDefault();
            
            if (Include_UserCategory.IsEnabled(Default: false))
            {
                yield return new Frame<UserCategoryPacket>
                {
                    Original =
                    {
                        Id = departmentId,
                        ReferenceCode = Input.ReferenceCode,
                        Subject = item?.Subject ?? "",
                        Description = item?.Description ?? ""
                    }
                }.Create();
            }

            // Checked independently of the user category option, so both packets can come from the
            // same department with the same Id.
            if (Include_PracticeArea.IsEnabled(Default: false))
            {
                yield return new Frame<PracticeAreaPacket>
                {
                    Original =
                    {
                        Id = departmentId,
                        ReferenceCode = Input.ReferenceCode,
                        Subject = item?.Subject ?? "",
                        Description = item?.Description ?? ""
                    }
                }.Create();
            }
        }
    }
}
