/*
 * Reads setting values from a list of preference records. Each lookup matches the system user,
 * item 0 and a fixed Id. It takes the first match in enumeration order and returns that record's
 * Value, or Empty when nothing matches.
 */
using System.Collections.Frozen;
using static UniversalMigrator.Statics;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    internal static class PreferenceExtensions
    {
        /// <summary>
        /// A missing preference yields Empty rather than null, so callers never receive null.
        /// </summary>
        private static String GetValue(Preference? Input) => Input?.Value ?? Empty;

        private static String SystemUser { get; } = "*SYSTEM";

        /// <summary>
        /// PROPERT.DBF is listed second so that it is the fallback when the stored value is missing
        /// or blank.
        /// </summary>
        public static String GetPropertyTable(this IEnumerable<Preference> This)
        {
            var topic = This
                .Where(x => x.Item == 0 && x.Id == 2019 && x.User.AsText().Equals([SystemUser]))
                .FirstOrDefault();

            return new[]
                   {
                       GetValue(topic),
                       "PROPERT.DBF",
                   }
                .WhereIsNotBlank()
                .Coalesce();
        }

        /// <summary>
        /// With no match this returns Empty, and unlike GetPropertyTable it has no default path.
        /// </summary>
        public static String GetDocumentRoot(this IEnumerable<Preference> This)
        {
            var topic = This
                .Where(x => x.Item == 0 && x.Id == 3322 && x.User.AsText().Equals([SystemUser]))
                .FirstOrDefault();

            return GetValue(topic);
        }

        public static String GetAttachmentRoot(this IEnumerable<Preference> This)
        {
            var topic = This
                .Where(x => x.Item == 0 && x.Id == 2020 && x.User.AsText().Equals([SystemUser]))
                .FirstOrDefault();

            return GetValue(topic);
        }
    }
}
