/*
 * Base for request bodies: each subclass builds its content in GetNextContent, and the explicit
 * interface member exposes that to ICustomContent.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.MFiles;

public abstract class RequestBase
	: DisplayClass, ICustomContent<ExpandoObject>
{
	protected abstract object GetNextContent();

	object ICustomContent<ExpandoObject>.GetNextContent()
	{
		return GetNextContent();
	}
}
