/*
 * Decides whether a document file on disk has to be written again, writes it from supplied
 * temporary content, and stamps its creation and last-write times. ShouldAcquire and TryApplyDates
 * both first go through GetFileTypeVariant, which for .docx paths moves the update time into the
 * creation slot. AcquireAsync checks ShouldAcquire, moves the content to FullPath, applies the
 * dates, and then compares the file's length with Size. It reports failure as a returned exception
 * rather than by throwing.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;

namespace UniversalMigrator.Storage
{
	public record DocumentFileComparer
		: DisplayRecord
	{
		public required string FullPath { get; init; }
		public long? Size { get; init; }
		public DateTimeOffset? Created_At { get; init; }
		public DateTimeOffset? Updated_At { get; init; }
		/// <summary>
		///A period of time that determines how close two times are for snapping.
		/// </summary>
		public TimeSpan Tolerance { get; init; } = TimeSpans.OneSecond;
		/// <summary>
		/// Null counts as enabled, the same as true; only false turns off the .docx adjustment in
		/// GetFileTypeVariant.
		/// </summary>
		public bool? EnableFileTypeVariants { get; init; }
		public bool TryApplyDates()
		{
			return TryApplyDates(GetFileTypeVariant());
		}
		/// <summary>
		/// Gives false for a blank path, a missing file, or any exception while setting a time. A
		/// null date leaves that time on disk as it is. If the second call throws, the creation
		/// time has already been written.
		/// </summary>
		private static bool TryApplyDates(DocumentFileComparer This)
		{
			var Output = true;
			try
			{
				if (This.FullPath.IsNotBlank() && File.Exists(This.FullPath))
				{
					if (This.Created_At is { } DateCreatedAt)
					{
						File.SetCreationTimeUtc(This.FullPath, DateCreatedAt.UtcDateTime);
					}
					if (This.Updated_At is { } DateUpdatedAt)
					{
						File.SetLastWriteTimeUtc(This.FullPath, DateUpdatedAt.UtcDateTime);
					}
				}
				else
				{
					Output = false;
				}
			}
			catch (Exception Exception)
			{
				Exception.Ignore();
				Output = false;
			}
			return Output;
		}
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return (base.GetDebuggerDisplayBuilder(Builder))
				.Data.Add(FullPath);
		}
		/// <summary>
		/// Example: a ".DOCX" path with Created_At 09:00 and Updated_At 10:00 gives a copy with
		/// Created_At 10:00 and Updated_At null, so only the creation time is compared and written.
		/// The with-expression copies the record and leaves this instance unchanged.
		/// </summary>
		private DocumentFileComparer GetFileTypeVariant()
		{
			var This = this;
			if (This.EnableFileTypeVariants is null or true
				&& FullPath.IsNotBlank()
				&& FullPath.EndsWith(".docx", StringComparison.InvariantCultureIgnoreCase)
				&& Updated_At is { } Value)
			{
				This = (This with
				{
					Created_At = Value,
					Updated_At = null,
				});
			}
			return (This);
		}
		[MemberNotNullWhen(true, nameof(FullPath))]
		public bool ShouldAcquire()
		{
			return (GetFileTypeVariant().ShouldAcquireInternal());
		}
		/// <summary>
		/// Wraps the synchronous content getter in a completed Task and hands it to the
		/// asynchronous overload.
		/// </summary>
		public Task<Exception?> AcquireAsync(Func<TemporaryFile?> GetContent)
		{
			return AcquireAsync(() => { return (Task.FromResult<TemporaryFile?>(GetContent.Invoke())); });
		}
		/// <summary>
		/// The higher priority makes a lambda that could bind to either overload pick this
		/// asynchronous one.
		/// </summary>
		[OverloadResolutionPriority(10)]
		public async Task<Exception?> AcquireAsync(Func<Task<TemporaryFile?>> GetContent)
		{
			Exception? Output = null;
			try
			{
				if (ShouldAcquire())
				{
					using TemporaryFile? Content = await GetContent.Invoke().DefaultAwait();
					if (Content is not null)
					{
						// The move comes before TryApplyDates so the times are stamped on the file
						// at its final path.
						File2.Move(Content.FullPath, FullPath, true, true);
						this.TryApplyDates();
					}
					else
					{
						// This is caught below and returned, so callers receive missing content as
						// the result rather than as a throw.
						throw FrameExceptions.MissingDocumentContent();
					}
					// The size check runs after the move and the date stamping. A mismatch becomes
					// the returned exception, and the moved file stays in place.
					if (Content is not null && Size is { } ContentSize)
					{
						var FileInfo = new FileInfo(FullPath);
						if (FileInfo is not null && FileInfo.Length != ContentSize) { throw FrameExceptions.InvalidDocumentContentSize(ContentSize, FileInfo.Length); }
					}
				}
			}
			catch (Exception Exception)
			{
				Output = Exception;
			}
			return (Output);
		}
		/// <summary>
		/// Acquire when the path is non-blank and no file exists there. Otherwise acquire when the
		/// existing file's length differs from Size, or when DateTimeOffsets.Match with Tolerance
		/// rejects its creation or last-write time. A blank path, or an exception from File.Exists,
		/// leaves ValidPath false and the result false.
		/// </summary>
		private bool ShouldAcquireInternal()
		{
			var Output = false;
			var Exists = false;
			var ValidPath = false;
			try
			{
				if (FullPath.IsNotBlank())
				{
					Exists = File.Exists(FullPath);
					ValidPath = true;
				}
			}
			catch (Exception Exception)
			{
				Exception.Ignore();
			}
			if (!Output)
			{
				if (ValidPath)
				{
					Output = !Exists;
				}
			}
			if (!Output && ValidPath)
			{
				FileInfo? FileInfo = null;
				// FileInfo is made only when some expected value exists, so an existing file with
				// no Size and no dates is never acquired again.
				if (Size is not null || Created_At is not null || Updated_At is not null) { FileInfo = new(FullPath); }
				// The checks run in order, size then creation then last write, and stop at the
				// first mismatch. For example, Size 1000 against a 998-byte file returns true.
				if (!Output && FileInfo is not null && Size is { } FileSize)
				{
					Output = !(FileSize == FileInfo.Length);
				}
				if (!Output && FileInfo is not null && Created_At is { } DateCreatedAt)
				{
					Output = !DateTimeOffsets.Match(DateCreatedAt, FileInfo.CreationTimeUtc, Tolerance);
				}
				if (!Output && FileInfo is not null && Updated_At is { } DateUpdatedAt)
				{
					Output = !DateTimeOffsets.Match(DateUpdatedAt, FileInfo.LastWriteTimeUtc, Tolerance);
				}
			}
			return (Output);
		}
		#region Standard
		/// <summary>
		/// EqualityContract.Name is the runtime type's name, so a derived record prints its own
		/// name in the braces.
		/// </summary>
		public override string ToString()
		{
			var Builder = new StringBuilder();
			Builder.Append(EqualityContract.Name);
			Builder.Append(" { ");
			if (PrintMembers(Builder)) { Builder.Append(' '); }
			Builder.Append('}');
			return Builder.ToString();
		}
		/// <summary>
		/// Base members come first and are followed by a comma when the base printed any. A null
		/// Size or date prints nothing after " = ". The method always returns true, so ToString
		/// adds the trailing space.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder)) { builder.Append(", "); }
			builder.Append(nameof(FullPath));
			builder.Append(" = ");
			builder.Append((object)this.FullPath);
			builder.Append(", ");
			builder.Append(nameof(Size));
			builder.Append(" = ");
			builder.Append(this.Size.ToString());
			builder.Append(", ");
			builder.Append(nameof(Created_At));
			builder.Append(" = ");
			builder.Append(this.Created_At.ToString());
			builder.Append(", ");
			builder.Append(nameof(Updated_At));
			builder.Append(" = ");
			builder.Append(this.Updated_At.ToString());
			builder.Append(", ");
			builder.Append(nameof(Tolerance));
			builder.Append(" = ");
			builder.Append(this.Tolerance.ToString());
			builder.Append(", ");
			builder.Append(nameof(EnableFileTypeVariants));
			builder.Append(" = ");
			builder.Append(this.EnableFileTypeVariants.ToString());
			return (true);
		}
		#endregion
	}
}
