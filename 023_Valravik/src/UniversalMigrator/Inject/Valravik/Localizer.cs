using System;
using System.Collections.Generic;
using Framework;

namespace UniversalMigrator.Inject.Valravik;

/// <summary>
/// The dictionary is empty, so no output type gets a localized friendly name and any defaults come
/// from the base class.
/// </summary>
internal class Localizer : OutputLocalizer
{
	// These are used to re-map friendly names for known output object types, localized.
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>() {

	};
}
