/*
 * Content item that holds its bytes in an array. Each OpenRead wraps that array in a new
 * MemoryStream, and the debugger postfix shows the byte count rather than the data.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public record MemoryContentPackageItem : ContentPackageItem
	{
		/// <summary>
		/// Defaults to an empty array, so OpenRead on an item built without Content yields a
		/// zero-length stream.
		/// </summary>
		public Byte[] Content { get; init; } = Array.Empty<Byte>();

		public MemoryContentPackageItem() { }

		public override Stream OpenRead() => new MemoryStream(Content);


		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Postfix.AddCount(Content, x => x.Length);

		public override string ToString()
		{
			StringBuilder Builder = new();

			Builder.Append(typeof(MemoryContentPackageItem).AsName());
			Builder.Append(" { ");
			if (PrintMembers(Builder)) Builder.Append(' ');
			Builder.Append('}');

			return Builder.ToString();
		}
		protected override Boolean PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder)) builder.Append(", ");

			builder.Append(nameof(Content));
			builder.Append(" = ");
			builder.Append(Content);

			return true;
		}
	}
}
