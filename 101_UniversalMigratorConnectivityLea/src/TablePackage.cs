/*
 * Reads a table definition out of a zip archive held in a temporary file. GetTableXml opens the
 * archive, finds the entry named after the package Id and returns its text. GetTable passes that
 * text to XmlSerializer to build a Table. Each returns null when the package, the entry or the
 * parsed Table is missing.
 */
using System.IO;
using System.IO.Compression;
using UniversalMigrator.Connectivity.LeapDesktop.Xml.TableEndpoint;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public record TablePackage : DisplayRecord
{
	public required String Id { get; init; }

	public required TemporaryFile Content { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(this.Id);
};

public static class TablePackageExtensions
{
	public static String? GetTableXml(this TablePackage This)
	{
		String? ret = default;

		if(This != default)
		{
			using(var Archive = new ZipArchive(This.Content.OpenRead()))
			{
				// For Id "42" the entry looked up is "42.xml" inside a fixed folder; GetEntry
				// returns null when no entry has exactly that name.
				var RowsetEntry = "BILLONAIRE/" + This.Id + ".xml";

				var Entry = Archive.GetEntry(RowsetEntry);

				if(Entry != default)
				{
					using(var Stream = Entry.Open())
					{
						using(var Reader = new StreamReader(Stream))
						{
							ret = Reader.ReadToEnd();
						}
					}
				}
			}
		}

		return ret;
	}

	public static Table? GetTable(this TablePackage This)
	{
		Table? ret = default;

		var Xml = This.GetTableXml();

		if(Xml != default)
		{
			using(var Reader = new StringReader(Xml))
			{
				var Serializer = new XmlSerializer(typeof(Table));
				{
					if(Serializer.Deserialize(Reader) is Table Deserialized)
					{
						ret = Deserialized;
					}
				}
			}
		}

		return ret;
	}
}
