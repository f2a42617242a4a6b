/*
 * Binds the ApiQuery base to GlCategoryJson, adding no members or overrides.
 */
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class GlCategoryApiQuery : ApiQuery<GlCategoryJson>;
