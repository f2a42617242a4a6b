/*
 * Turns a flat set of EF Core properties, each tagged with a list of path parts, into a tree of
 * builders and reads them back in a stable column order. A call to Add with parts and a property
 * builds a context for the current part. The virtual Add then either stores the property under
 * that part or hands the remaining parts to a child builder kept per part. GetOrderedProperties
 * walks the merged, case-insensitively sorted keys of both maps, recursing into children.
 * Subclasses override Add and GetOrderedProperties to pull chosen names to the front.
 */
using System.Collections.Immutable;
using Framework.Content;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using System.Diagnostics.CodeAnalysis;
using Framework.Tabulation;
using Framework.Connection;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;

namespace UniversalMigrator.Storage
{
    /// <summary>
    /// Snapshot of one step of the walk: the full path, the part being placed now, and what remains
    /// after it. Derived fields are filled by Add from the part arrays.
    /// </summary>
    public record ColumnOrderBuilderContext : DisplayRecord
    {
        public required IMutableProperty Value { get; init; }
        public required ImmutableArray<string> FullPathParts { get; init; }
        public required string FullPath { get; init; }
        public required ImmutableArray<string> CurrentPathParts { get; init; }
        public required string CurrentPathPart { get; init; }
        public required string CurrentPath { get; init; }
        public required ImmutableArray<string> NextPathParts { get; init; }
        public required string NextPathPart { get; init; }
        public required string NextPath { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(this.FullPath);
    }

    public class ColumnOrderBuilder : DisplayClass, IEnumerable<IMutableProperty>
    {
        /// <summary>
        /// Child builders keyed by path part, compared case-insensitively, so "File" and "file"
        /// share one child.
        /// </summary>
        public SortedDictionary<string, ColumnOrderBuilder> UnmappedGroupProperties { get; } = new SortedDictionary<string, ColumnOrderBuilder>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Leaf properties keyed by their last path part. A repeated key replaces the earlier
        /// property.
        /// </summary>
        public SortedDictionary<string, IMutableProperty> UnmappedDirectProperties { get; } = new SortedDictionary<string, IMutableProperty>(StringComparer.InvariantCultureIgnoreCase);


        /// <summary>
        /// Drops the current part and re-enters Add with the remaining parts as the new current
        /// path.
        /// </summary>
        public void AddChild(ColumnOrderBuilderContext Context) => 
            this.Add(
                Value: Context.Value,
                FullPathParts: Context.FullPathParts,
                CurrentPathParts: Context.NextPathParts
            );

        public void Add(
            IMutableProperty Value,
            ImmutableArray<string> FullPathParts,
            ImmutableArray<string> CurrentPathParts)
        {
            var FullPath = FullPathParts.JoinUnderscore();
            var CurrentPathPart = CurrentPathParts.Coalesce();
            var CurrentPath = CurrentPathParts.JoinUnderscore();
            // NextPathParts is everything after the first part. When it is empty, the property is
            // a leaf at this level.
            var NextPathParts = CurrentPathParts.Skip(1).ToImmutableArray();
            var NextPathPart = NextPathParts.Coalesce();
            var NextPath = NextPathParts.JoinUnderscore();

            var Context = new ColumnOrderBuilderContext()
            {
                Value = Value,
                FullPathParts = FullPathParts,
                FullPath = FullPath,
                CurrentPathParts = CurrentPathParts,
                CurrentPathPart = CurrentPathPart,
                CurrentPath = CurrentPath,
                NextPathParts = NextPathParts,
                NextPathPart = NextPathPart,
                NextPath = NextPath
            };

            Add(Context);
        }

        /// <summary>
        /// Children are plain ColumnOrderBuilder instances unless a subclass overrides this, so
        /// name-specific handling applies only at the level it is attached to.
        /// </summary>
        protected virtual ColumnOrderBuilder CreateChildColumnOrderBuilder() => new ColumnOrderBuilder();

        public virtual void Add(ColumnOrderBuilderContext Context)
        {
            var NextPathParts = Context.NextPathParts;
            // Example: parts File, Name on a root builder. NextPathParts is non-empty, so a child
            // is made or reused under the current part. The child gets just Name, finds nothing
            // after it, and stores the property as a direct leaf.
            if (NextPathParts.IsEmpty)
                this.UnmappedDirectProperties[Context.CurrentPathPart] = Context.Value;
            else
            {
                if (!this.UnmappedGroupProperties.TryGetValue(Context.CurrentPathPart, out var Child))
                {
                    Child = CreateChildColumnOrderBuilder();
                    this.UnmappedGroupProperties[Context.CurrentPathPart] = Child;
                }

                Child.Add(
                    Value: Context.Value,
                    FullPathParts: Context.FullPathParts,
                    CurrentPathParts: Context.NextPathParts
                );
            }

        }

        /// <summary>
        /// Merges both key sets into one case-insensitive sorted list, so a name used for both a
        /// group and a leaf appears once.
        /// </summary>
        protected virtual List<string> GetUnmappedPropertyKeyOrder()
        {
            var SortedKeys = new SortedSet<string>(StringComparer.InvariantCultureIgnoreCase);

            foreach (var Key in this.UnmappedGroupProperties.Keys)
                SortedKeys.Add(Key);
            foreach (var Key in this.UnmappedDirectProperties.Keys)
                SortedKeys.Add(Key);

            return SortedKeys.ToList();
        }

        public virtual IEnumerable<IMutableProperty> GetOrderedProperties()
        {
            var Order = GetUnmappedPropertyKeyOrder();
            return GetUnmappedProperties(Order);
        }

        /// <summary>
        /// For a key that exists in both maps, the group's columns are yielded before the leaf
        /// property.
        /// </summary>
        public virtual IEnumerable<IMutableProperty> GetUnmappedProperties(List<string> Order)
        {
            foreach (var Key in Order)
            {
                if (this.UnmappedGroupProperties
                    .TryGetValue(Key, out var Object))
                    foreach (var Value in Object.GetOrderedProperties())
                        yield return Value;
                if (this.UnmappedDirectProperties
                    .TryGetValue(Key, out var Value2))
                    yield return Value2;
            }
        }

        /// <summary>
        /// Ordering is recomputed lazily on each enumeration, so properties added later are
        /// included.
        /// </summary>
        public IEnumerator<IMutableProperty> GetEnumerator()
        {
            var Properties = GetOrderedProperties();
            foreach (var Property in Properties)
                yield return Property;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
