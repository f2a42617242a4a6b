using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

/// <summary>
/// The contact categories.
/// </summary>
public class ContactCategoryApiQuery : ApiQuery<ContactCategoryJson>;
