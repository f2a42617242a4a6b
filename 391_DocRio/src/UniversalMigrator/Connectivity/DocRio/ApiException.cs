/*
 * Thrown when a response body cannot be deserialized as the expected JSON type.
 */
using System;

namespace UniversalMigrator.Connectivity.DocRio {
	public class ApiException : Exception {
		public ApiException(String message) : base(message) { }
	}
}
