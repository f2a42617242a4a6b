/*
 * Binds DescriptionAggregateCache to ExpenseActivityDescriptionCache, giving one joined text per
 * ExpenseActivityDescription ParentId.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class ExpenseActivityDescriptionAggregateCache : DescriptionAggregateCache<ExpenseActivityDescriptionCache, ExpenseActivityDescription> { }
