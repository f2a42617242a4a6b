/*
 * Lets a response object return its values as an immutable array whose element type the caller
 * picks.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.DocuWare {
	/// <summary>
	/// https://developer.docuware.com/rest/index.html?http#section/JSON-and-XML/Multi-Response-Objects
	/// </summary>
	public interface IMultiResponseJson {

		ImmutableArray<T> GetValues<T>();

	}

}
