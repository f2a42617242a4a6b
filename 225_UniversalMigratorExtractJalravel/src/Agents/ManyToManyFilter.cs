/*
 * Serves as the base for the link filters: it keeps only links whose parent attribute and child
 * class model equal the constructor's two names after uppercasing. It then maps each parent LinkId
 * to the matching child ids.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal abstract class ManyToManyFilter : AsyncLookup<long, long, ManyToMany>.FromQuery<ManyToManyCache>
    {
        public ManyToManyFilter(string ParentAttribute, string ChildType)
        {
            this.ParentAttribute = ParentAttribute.ToUpperInvariant();
            this.ChildType = ChildType.ToUpperInvariant();
        }

        public string ParentAttribute { get; }

        public string ChildType { get; init; }

        protected override long GetId(ManyToMany Input)
        {
            return Input.Parent.LinkId;
        }

        protected override long GetValue(ManyToMany Input)
        {
            return Input.Child.Id;
        }

        /// <summary>
        /// The == comparison is case-sensitive, so stored attribute and class model values must
        /// already be uppercase to match.
        /// </summary>
        protected override IAsyncEnumerable<ManyToMany> GetValuesAsync()
        {
            return base.GetValuesAsync()
                       .Where(x => x.Parent.AttributeId == ParentAttribute && x.Child.SqlClassModel == ChildType);
        }
    }
}
