/*
 * Wraps a single value of any type under a Message property.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato
{
	public record MessageJson<T> : DisplayRecord
    {
		public T Message 
		{
			get;
			init;
		}
	}
}
