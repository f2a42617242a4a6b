/*
 * Adapts activity categories to the generic object-instance cache.
 * ResolvedActivityCategoryDefinitionCache maps the default activity-category rules onto the object
 * and field definitions returned by the API. The query types then use a resolved definition cache
 * to request matching instances. Each query reads its definition cache's Value and Fields only
 * when the query is built, so a definition cache without a resolved Value sends a null Id.
 * LinkedNameQuery has the same shape as ActivityCategoryQuery but reads a linked-name definition
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public class ActivityCategoryCache : ObjectInstanceCache<ActivityCategoryQuery> { }

    public class ActivityCategoryQuery : ObjectInstanceQuery
    {
        /// <summary>
        /// Required and init-only, so every query is created with its definition cache; the
        /// protected getter keeps reads inside this type and its subclasses.
        /// </summary>
        public required ResolvedActivityCategoryDefinitionCache Definition { protected get; init; }

        protected override Task<ConcurrentPageWalker<string, ObjectInstanceJson>> GetQueryAsync(ApiClient ApiClient, CancellationToken Token)
        {
            // The null-conditional passes a null Id when Value is unset, and the cache's field
            // definitions are passed so the instances come back with those fields.
            return ApiClient.ObjectInstances.GetQueryAsync(Definition.Value?.Id, Definition.Fields.Values, Token);
        }
    }

    public class ResolvedActivityCategoryDefinitionCache : BaseResolvedDefinitionCache<DefaultActivityCategoryDefinition, ResolvedActivityCategoryDefinition>
    {
        protected override DefaultActivityCategoryDefinition GetDefaultDefinition()
        {
            return DefaultObjectDefinitions.ActivityCategory;
        }

        /// <summary>
        /// Looks up each rule's field in the API field list. Type and ExpenseType are held in
        /// locals because their options are looked up on those found fields and not on the whole
        /// list.
        /// </summary>
        protected override ResolvedActivityCategoryDefinition ResolveDefinition(DefaultActivityCategoryDefinition Rules, ObjectDefinitionJson Definition, IEnumerable<FieldDefinitionJson> Fields)
        {
            var type = Fields.FindField(Rules.Fields.Type);

            var typeTime = type.FindOption(Rules.Fields.Type_Time);

            var typeExpense = type.FindOption(Rules.Fields.Type_Expense);

            var expenseType = Fields.FindField(Rules.Fields.ExpenseType);

            var expenseTypeHardCost = expenseType.FindOption(Rules.Fields.ExpenseType_HardCost);

            var expenseTypeSoftCost = expenseType.FindOption(Rules.Fields.ExpenseType_SoftCost);

            // Copies the API definition's Id and Name, and the queries later send that Id as
            // Definition.Value?.Id.
            return new ResolvedActivityCategoryDefinition()
            {
                Id = Definition.Id,
                Name = Definition.Name,
                Fields = new ResolvedActivityCategoryFieldSet()
                {
                    Type = type,
                    Type_Time = typeTime,
                    Type_Expense = typeExpense,
                    ExpenseType = expenseType,
                    ExpenseType_HardCost = expenseTypeHardCost,
                    ExpenseType_SoftCost = expenseTypeSoftCost,
                    ActiveStatus = Fields.FindField(Rules.Fields.ActiveStatus),
                    Class = Fields.FindField(Rules.Fields.Class),
                    Created_At = Fields.FindField(Rules.Fields.Created_At),
                    Created_By = Fields.FindField(Rules.Fields.Created_By),
                    Description = Fields.FindField(Rules.Fields.Description),
                    ImportId = Fields.FindField(Rules.Fields.ImportId),
                    Name = Fields.FindField(Rules.Fields.Name),
                    Owned_By = Fields.FindField(Rules.Fields.Owned_By),
                    Rate = Fields.FindField(Rules.Fields.Rate),
                    ReferenceCode = Fields.FindField(Rules.Fields.ReferenceCode),
                    Taxable = Fields.FindField(Rules.Fields.Taxable),
                    Updated_At = Fields.FindField(Rules.Fields.Updated_At)
                }
            };
        }
    }

    public class LinkedNameQuery : ObjectInstanceQuery
    {
        public required ResolvedLinkedNameDefinitionCache Definition { protected get; init; }

        /// <summary>
        /// Builds the query exactly as ActivityCategoryQuery does, but from the linked-name
        /// definition's Id and fields.
        /// </summary>
        protected override Task<ConcurrentPageWalker<string, ObjectInstanceJson>> GetQueryAsync(ApiClient ApiClient, CancellationToken Token)
        {
            return ApiClient.ObjectInstances.GetQueryAsync(Definition.Value?.Id, Definition.Fields.Values, Token);
        }
    }
}
