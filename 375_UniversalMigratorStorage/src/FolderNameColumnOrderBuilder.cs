/*
 * Orders columns so that a top-level RelativePath leads, with all other paths sorted and grouped
 * by the base builder.
 */
using Framework.Tabulation;
using Microsoft.EntityFrameworkCore.Metadata;

namespace UniversalMigrator.Storage
{
    public class FolderNameColumnOrderBuilder : ColumnOrderBuilder
    {
        public IMutableProperty RelativePath { get; set; }

        public override void Add(ColumnOrderBuilderContext Context)
        {
            if (Context.NextPathParts.IsEmpty)
            {
                // The match needs a single remaining part equal to RelativePath, compared
                // case-sensitively. A nested RelativePath is handled by the base class.
                if (Context.CurrentPath == nameof(RelativePath))
                    RelativePath = Context.Value;
                else
                    base.Add(Context);
            }
            else
                base.Add(Context);
        }

        public override IEnumerable<IMutableProperty> GetOrderedProperties()
        {
            var Ret = new List<IMutableProperty>();

            // RelativePath goes first, ahead of every base-ordered column.
            Ret.Add(RelativePath);

            Ret.Add(base.GetOrderedProperties());

            return Ret;
        }
    }
}
