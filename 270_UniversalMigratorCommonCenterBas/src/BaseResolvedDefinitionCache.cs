/*
 * Picks the object definition that best matches a rule set and indexes that definition's fields.
 * GetValueAsync resolves every entry in TableNames against the rules from GetDefaultDefinition,
 * using the subclass's ResolveDefinition, scores each result with GetPoints, and keeps the
 * highest. InitializeAsync runs the base initialization, reads Value and, when it is not null,
 * builds the field dictionaries and lookups from TableFields for that definition's Id. Until then,
 * or when Value is null, every field property holds an empty collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public abstract class BaseResolvedDefinitionCache<TRules, TResult> : AsyncValue<TResult>
    where TResult : ResolvedObjectDefinition
    {
        public required ObjectDefinitions TableNames { protected get; init; }
        public required DefinitionFields_ByObjectDefinitionId TableFields { protected get; init; }

        /// <summary>
        /// All fields that TableFields holds for the chosen definition, keyed by field Id;
        /// ToImmutableDictionary throws if two fields share an Id.
        /// </summary>
        public ImmutableDictionary<string, FieldDefinitionJson> Fields { get; private set; } =
            ImmutableDictionary<string, FieldDefinitionJson>.Empty;
        public ILookup<FieldDefinitionDataType, FieldDefinitionJson> Fields_By_DataType { get; private set; } =
            ILookups<FieldDefinitionDataType, FieldDefinitionJson>.Empty;
        public ILookup<long, FieldDefinitionJson> Fields_By_LookupObjectDefinitionId { get; private set; } =
            ILookups<long, FieldDefinitionJson>.Empty;

        public ImmutableDictionary<string, FieldDefinitionJson> Fields_Resolved { get; private set; } =
            ImmutableDictionary<string, FieldDefinitionJson>.Empty;
        /// <summary>
        /// Fields of the chosen table that the resolved definition's own field list does not
        /// contain.
        /// </summary>
        public ImmutableDictionary<string, FieldDefinitionJson> Fields_Extended { get; private set; } =
            ImmutableDictionary<string, FieldDefinitionJson>.Empty;

        protected abstract TRules GetDefaultDefinition();

        protected virtual long GetPoints(TRules Rules, TResult Value)
        {
            long Points = 0;

            // Any rules type other than DefaultObjectDefinition throws here, so subclasses using
            // other rules must override this method.
            if (Rules is DefaultObjectDefinition DefaultRules && Value is ResolvedObjectDefinition Result)
            {
                bool Matches_Name = Result.Name == DefaultRules.Name;
                bool Matches_Id = Result.Id == DefaultRules.Id;
                int FieldCount = Result.GetFieldList().Count;

                // A name match outweighs field count: a matching definition with 3 fields scores
                // 1003, while a non-matching one with 50 fields scores 50.
                Points = (Matches_Name ? 1000 : 0) + FieldCount;
            }
            else
                throw new NotImplementedException();

            return Points;
        }

        protected override async Task<TResult> GetValueAsync()
        {
            var result = default(TResult)!;

            {
                var Def = GetDefaultDefinition();

                // The candidates are sorted by Id and then by upper-cased name before scoring, and
                // OrderByDescending keeps that order for equal scores, so ties go to the lowest
                // Id. If TableNames is empty, FirstOrDefault yields null.
                var def = TableNames.Values
                    .OrderBy(x => x.Id)
                    .ThenBy(x => x.Name?.ToUpperInvariant())
                    .Select(x =>
                        new
                        {
                            Json = x,
                            Resolved = ResolveDefinition(Def, x, TableFields.ByIds[x.Id]),
                        }
                    )
                    .Select(x =>
                        new
                        {
                            x.Resolved,
                            Points = GetPoints(Def, x.Resolved)
                        }
                    )
                    .OrderByDescending(x => x.Points)
                    .Select(x => x.Resolved)
                    .ToList()
                    .FirstOrDefault();

                result = def;
            }

            return result;
        }

        protected abstract TResult ResolveDefinition(TRules Rules, ObjectDefinitionJson Definition, IEnumerable<FieldDefinitionJson> Fields);

        protected override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            var Result = this.Value;

            if (Result != null)
            {
                var Resolved = (ResolvedObjectDefinition)Result;

                if (Resolved != null)
                {
                    var Table = TableFields.ByIds[Resolved.Id];

                    this.Fields = Table
                        .ToImmutableDictionary(x => x.Id);
                    this.Fields_Resolved = Resolved
                        .GetFieldList()
                        .ToImmutableDictionary(x => x.Id);
                    // Fields and Fields_Resolved must be assigned before this step, since it reads
                    // both.
                    this.Fields_Extended = Fields.Values
                        .Where(x => !Fields_Resolved.ContainsKey(x.Id))
                        .ToImmutableDictionary(x => x.Id);

                    this.Fields_By_DataType = Fields.Values
                        .ToLookup(x => x.DataType);
                    // Takes only Lookup-typed fields and groups them by the Id of the object
                    // definition that they reference.
                    this.Fields_By_LookupObjectDefinitionId = Fields_By_DataType[FieldDefinitionDataType.Lookup]
                        .ToLookup(x => x.DataType_IsLookup_ObjectDefinitionId);
                }
            }
        }
    }
}
