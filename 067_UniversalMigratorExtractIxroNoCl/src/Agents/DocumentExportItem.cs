using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Extract.IxroNo;

namespace UniversalMigrator.Extract.IxroNo.Clio.Agents;

/// <summary>
/// Represents a <see cref="DocumentJson"/> and its <see cref="DocumentVersionJson"/> that can be exported to the file system.
/// </summary>
internal record DocumentExportItem : FileSystemExportItem
{
	/// <inheritdoc cref="Document"/>
	private readonly DocumentJson	_document = null!;

	/// <summary>
	/// Gets the <see cref="DocumentJson"/>.
	/// </summary>
	/// <value>The <see cref="DocumentJson"/>.</value>
	public DocumentJson Document
	{
		// Returns the field, which starts as a fresh DocumentJson, so Document is never null
		// unless null is passed to init.
		get => _document;
		// Assigns the backing field directly; with-expressions copy the field, so a copy keeps the
		// same DocumentJson instance unless Document is set again.
		init => _document = value;
	}

	/// <summary>
	/// Gets the latest <see cref="DocumentVersionJson"/>.
	/// </summary>
	/// <value>The <see cref="DocumentVersionJson"/>.</value>
	public DocumentVersionJson DocumentVersion { get; init; } = null!;

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
