/*
 * Orders columns so that the top-level Group and Priority properties lead the result, with every
 * other path left to the base builder's sorted grouping.
 */
using Framework.Tabulation;
using Microsoft.EntityFrameworkCore.Metadata;

namespace UniversalMigrator.Storage
{
    public class ActionColumnOrderBuilder : ColumnOrderBuilder
    {
        public IMutableProperty Group { get; set; }
        public IMutableProperty Priority { get; set; }

        public override void Add(ColumnOrderBuilderContext Context)
        {
            if (Context.NextPathParts.IsEmpty)
            {
                // Only a single-part path is checked. The whole current path is compared exactly
                // and case-sensitively, so a nested Group still goes to the base class.
                if (Context.CurrentPath == nameof(Group))
                    Group = Context.Value;
                else if (Context.CurrentPath == nameof(Priority))
                    Priority = Context.Value;
                else
                    base.Add(Context);
            }
            else
                base.Add(Context);
        }

        public override IEnumerable<IMutableProperty> GetOrderedProperties()
        {
            var Ret = new List<IMutableProperty>();

            // Group then Priority always come ahead of every base-ordered column.
            Ret.Add(Group);
            Ret.Add(Priority);

            Ret.Add(base.GetOrderedProperties());

            return Ret;
        }
    }
}
