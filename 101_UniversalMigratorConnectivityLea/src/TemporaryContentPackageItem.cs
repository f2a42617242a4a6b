/*
 * Content item backed by a TemporaryFile, which the constructor stores along with Name and Type.
 * OpenRead delegates to that file, and the debugger postfix shows its full path.
 */
using System;
using System.IO;
using System.Text;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public record TemporaryContentPackageItem : ContentPackageItem
	{
		public System.IO.TemporaryFile Content { get; init; }

		/// <summary>
		/// Content is not checked here, so a null file only fails later, in OpenRead or the
		/// debugger display.
		/// </summary>
		public TemporaryContentPackageItem(System.IO.TemporaryFile Content, String Name, SyncDataType Type)
		{
			this.Content = Content;
			this.Name = Name;
			this.Type = Type;
		}

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Postfix.Add(Content.FullPath);
		public override Stream OpenRead() => Content.OpenRead();

		public override String ToString()
		{
			StringBuilder Builder = new();

			Builder.Append(typeof(TemporaryContentPackageItem).AsName());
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
			// Appends the TemporaryFile object itself, so the printed text is whatever its
			// ToString returns.
			builder.Append(Content);

			return true;
		}
	}
}
