/*
 * A document entry for a shortcut, holding a free-text kind, the shortcut's own file name and a
 * link to a target record of any packet type, all starting empty.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using System.Text.Json;

using static System.StringExtensions_NullAndEmpty;
using static System.TyperefExtensions_Typeref;
namespace UniversalMigrator.Storage
{
	public class DocumentShortcutPacket : DocumentContentPacket
	, IKind<string>
	{
		public string Kind
		{ get; set; } = Empty
			;
		public FileNameMember File
		{ get; set; } = new()
			;

		public PolymorphicId Target
		{ get; set; } = new()
			;
	}
}
