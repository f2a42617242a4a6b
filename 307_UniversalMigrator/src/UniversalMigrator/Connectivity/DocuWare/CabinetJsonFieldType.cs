/*
 * Names the types a cabinet field can have; Unknown is zero, so an unset value reads as Unknown.
 */
using System;

namespace UniversalMigrator.Connectivity.DocuWare {

	public enum CabinetJsonFieldType {

		Unknown,
		Date,
		DateTime,
		KeyWord,
		Memo,
		Table,
		Text,
		Numeric,

	}

}
