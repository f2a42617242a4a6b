using System;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.MerusCase;

/// <summary>
/// Supplies the output localizer for the extraction; it registers no friendly type names, so the
/// base class's own naming applies, as in the other web service extractions.
/// </summary>
internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>();
}
