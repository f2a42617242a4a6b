/*
 * Emits one packet per activity category read from a cache, choosing the packet kind by category
 * type. Time categories become time activity templates. Activity and Task categories become
 * activity tags. Each kind sits behind its own include flag. The branches test different type
 * values, so a category yields at most one packet. Both kinds take their id, reference code and
 * subject straight from the category.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Model;
#nullable enable
namespace UniversalMigrator.Extract.PeldaRix.Agents {
    internal class TimeActivityTemplateAgent : Agent<Legacy.ActivityCategory, Include_Any> {
        public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }
        public required Include_ActivityTag Include_ActivityTag {
            protected get;
            init;
        }
        public required ActivityCategoryCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ActivityCategory Input, QueryExtractorInputContext InputContext) {
            // Time Template
            var Id = $"{Input.Id}";
            // The template branch needs both its flag and the Time type; other types fall through
            // to the tag check.
            if (FlagOptions.IsEnabled(Include_TimeActivityTemplate) && Input.ActivityCategoryType == ActivityCategoryType.Time) {
                var Category = new Frame<TimeActivityTemplatePacket>
                {
                    Original =
                    {
                        Id = Id,
                        ReferenceCode = Input.ReferenceCode,
                        Subject = Input.Subject
                    },
                }.Create();
                yield return Category;
            }

            // Activity Tag
            if (FlagOptions.IsEnabled(Include_ActivityTag) && (
                Input.ActivityCategoryType == ActivityCategoryType.Activity ||
                Input.ActivityCategoryType == ActivityCategoryType.Task
            )) {
                // Activity and Task categories share this one tag branch. A category of any other
                // type, or with the flag off, yields nothing here.
                var Category = new Frame<ActivityTagPacket>
                {
                    Original =
                    {
                        Id = Id,
                        ReferenceCode = Input.ReferenceCode,
                        Subject = Input.Subject
                    },
                }.Create();
                yield return Category;
            }
        }

        /// <summary>
        /// Items come straight from the injected cache rather than from a query, and
        /// ConvertItemAsync then runs once per cached category.
        /// </summary>
        protected override IAsyncEnumerable<Legacy.ActivityCategory> GetItemsAsync(CancellationToken Token) {
            return Cache;
        }
    }
}
