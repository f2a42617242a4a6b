/*
 * Internal kinds for raw document field values; unlike the cabinet field types, it has Int and
 * String and no Table, and Unknown is zero.
 */
using System;

namespace UniversalMigrator.Connectivity.DocuWare {

	/// <summary>
	/// https://developer.docuware.com/rest/index.html#tag/Document/paths/~1FileCabinets~1{Id}~1Documents~1{documentId}~1Fields/put
	/// </summary>
	internal enum RawDocumentFileJsonFieldKind {

		Unknown,
		Date,
		DateTime,
		Int,
		String,
		Memo,
		KeyWords,

	}

}
