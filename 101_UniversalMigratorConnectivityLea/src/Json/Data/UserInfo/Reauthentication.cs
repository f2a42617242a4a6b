/*
 * Immutable record saying whether reauthentication is required. Url and Nonce default to empty
 * strings rather than null.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.UserInfo
{
	public record Reauthentication : JsonRecord
	{
		public Reauthentication()
		{
			this.Url = String.Empty;
			this.Nonce = String.Empty;
		}

		public bool Required
		{
			init;
			get;
		}

		public string Url
		{
			init;
			get;
		}

		public string Nonce
		{
			init;
			get;
		}
	}
}
