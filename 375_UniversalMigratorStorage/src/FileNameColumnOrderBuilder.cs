/*
 * Orders columns so that top-level Name then Extension come first, with all remaining paths sorted
 * by the base builder.
 */
using Framework.Tabulation;
using Microsoft.EntityFrameworkCore.Metadata;

namespace UniversalMigrator.Storage
{
    public class FileNameColumnOrderBuilder : ColumnOrderBuilder
    {
        public IMutableProperty Name { get; set; }
        public IMutableProperty Extension { get; set; }

        public override void Add(ColumnOrderBuilderContext Context)
        {
            if (Context.NextPathParts.IsEmpty)
            {
                // Only a leaf at this level with a path exactly and case-sensitively equal to Name
                // or Extension is pulled out. Everything else is grouped by the base.
                if (Context.CurrentPath == nameof(Name))
                    Name = Context.Value;
                else if (Context.CurrentPath == nameof(Extension))
                    Extension = Context.Value;
                else
                    base.Add(Context);
            }
            else
                base.Add(Context);
        }

        public override IEnumerable<IMutableProperty> GetOrderedProperties()
        {
            var Ret = new List<IMutableProperty>();

            // Name and Extension are placed before every base-ordered column, in that fixed order.
            Ret.Add(Name);
            Ret.Add(Extension);

            Ret.Add(base.GetOrderedProperties());

            return Ret;
        }
    }
}
