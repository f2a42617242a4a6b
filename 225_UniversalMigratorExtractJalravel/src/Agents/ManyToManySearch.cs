/*
 * Answers link queries from two prebuilt lookups, either by parent link id or by link id plus
 * attribute. It also adds an extension that narrows links to one child class model. A null link id
 * returns an empty sequence without touching either lookup.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Extract.Jalravel.Xml;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal static class ManyToManySearchExtensions
    {
        /// <summary>
        /// Keeps links whose child SqlClassModel equals the name SqlClassModels.Parse gives for the
        /// type argument.
        /// </summary>
        public static IEnumerable<ManyToMany> WithSqlClassModel<T>(this IEnumerable<ManyToMany> This)
        {
            string Value = SqlClassModels.Parse<T>();

            return This.Where(x => x.Child.SqlClassModel == Value);
        }
    }

    internal class ManyToManySearch : AsyncInitializer
    {
        public required ManyToManyLookup_ByLink Values_ByLink { protected get; init; }

        public required ManyToManyLookup_ByLinkAttribute Values_ByLinkAttribute { protected get; init; }

        public IEnumerable<ManyToMany> ByLink(long? LinkId)
        {
            IEnumerable<ManyToMany> Result = [];

            if (LinkId.HasValue)
            {
                long Id = LinkId ?? default;

                Result = Values_ByLink.ByIds.TryGetValue(Id);
            }

            return Result;
        }

        public IEnumerable<ManyToMany> ByLinkAttribute(long? LinkId, string Attribute)
        {
            IEnumerable<ManyToMany> Result = [];

            // The lookup keys use AttributeId as stored, so only uppercase stored attributes can
            // match this uppercased argument.
            Attribute = Attribute?.ToUpperInvariant() ?? T.String;

            if (LinkId.HasValue)
            {
                long Id = LinkId ?? default;

                (long, string) Key = (Id, Attribute);

                Result = Values_ByLinkAttribute.ByIds
                                               .TryGetValue(Key);
            }

            return Result;
        }
    }
}
