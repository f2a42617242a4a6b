/*
 * Base for request pieces, each of which produces its own list of element/value argument pairs.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.IO;

namespace UniversalMigrator.Connectivity.IManageWork;

public abstract record ArgRequest : DisplayRecord
{
	public abstract List<(string Element, string Value)> GetArgs();
}
