/*
 * Deserializes a document's field list and checks that each value is typed by its ItemElementName,
 * and how lookups, nulls and unreadable dates behave.
 */
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Tests.ConnectivityDocuWare;

public class DocumentFileJsonTests
{
	[Fact]
	public void Fields_AreReadAsTheirKindSays()
	{
		var Fields = ApiClientSerializer.Instance.Deserialize<DocumentFileJson>("""
			{"Id": 5, "Fields": [
			 {"FieldName": "DWDOCID", "ItemElementName": "Int", "Item": 42},
			 {"FieldName": "Stored", "ItemElementName": "DateTime", "Item": "/Date(1700000000000)/"},
			 {"FieldName": "Due", "ItemElementName": "Date", "Item": "/Date(1700000000000+0200)/"},
			 {"FieldName": "Name", "ItemElementName": "String", "Item": "Smith"},
			 {"FieldName": "Empty", "ItemElementName": "String", "IsNull": true, "Item": null},
			 {"FieldName": "Bad", "ItemElementName": "DateTime", "Item": "2024-01-01"}
			]}
			""")!.Fields;

		// Looking up "dwdocid" finds the field stored as "DWDOCID", so lookup ignores case. The
		// Int item comes back as a long, not an int.
		Assert.Equal(42L, Fields["dwdocid"].GetValue());
		Assert.Equal(DateTimeOffset.FromUnixTimeMilliseconds(1700000000000), Fields["Stored"].GetValue());
		// 22:13 UTC on the 14th is past midnight at +02:00, so the date is the 15th.
		Assert.Equal(new DateOnly(2023, 11, 15), Fields["Due"].GetValue());
		Assert.Equal("Smith", Fields["Name"].GetValue());
		// A field marked IsNull, and a DateTime item not in the /Date(...)/ form, both give null
		// rather than throwing.
		Assert.Null(Fields["Empty"].GetValue());
		Assert.Null(Fields["Bad"].GetValue());
	}
}
