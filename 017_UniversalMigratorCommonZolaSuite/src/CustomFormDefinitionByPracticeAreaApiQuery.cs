using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

/// <summary>
/// The custom form templates, one result per practice area.
/// </summary>
public class CustomFormDefinitionByPracticeAreaApiQuery : ApiQuery<CustomFormDefinitionByPracticeAreaJson>;
