/*
 * Binds the ApiQuery base to ExpenseActivityJson, adding no members or overrides.
 */
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class ExpenseActivityApiQuery : ApiQuery<ExpenseActivityJson>;
