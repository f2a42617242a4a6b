/*
 * Content item backed by a file path: each OpenRead opens a new read stream on that path, and the
 * path is shown as the debugger postfix and printed after the base Type and Name.
 */
using System;
using System.IO;
using System.Text;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public record FileContentPackageItem : ContentPackageItem
	{
		public String Content { get; init; } = "";

		/// <summary>
		/// The caller owns the returned stream and must dispose it.
		/// </summary>
		public override Stream OpenRead() => File.OpenRead(Content);

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Postfix.Add(Content);
		public override string ToString()
		{
			StringBuilder Builder = new();

			Builder.Append(typeof(FileContentPackageItem).AsName());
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
