/*
 * Contact-type item: JsonBase over a String id and ContactTypeJsonAttributes.
 */
using System;

namespace UniversalMigrator.Connectivity.CasePeer
{
	public record ContactTypeJson: JsonBase<String, ContactTypeJsonAttributes>
	{
		public ContactTypeJson() {}
	}
}
