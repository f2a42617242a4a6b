using JetBrains.Annotations;
using UniversalMigrator.Data.Tables;

namespace UniversalMigrator.Connectivity.FirmCentral
{
	/// <summary>
	/// A text snippet is a saved fragment of a document that can be inserted when the corresponding abbreviation is entered within a document. 
	/// This endpoint will return the abbreviation and the text for the snippet. 
	/// The snippets are returned in the same sort orded as the FirmCentral UI uses, so that the order should be preserved should you want to rebuild the snippet list. 
	/// Endpoints for creating, editing and deleting text snippets are available as well. 
	/// The new snippet, updated snippet, and deleted snippet are also all returned to the user.
	/// </summary>
	[PublicAPI]
	public record TextSnippetJson(): JsonBase<string>
	{
		/// <summary>
		/// The key used to insert the snippet into a document
		/// </summary>
		public string TextKey { get; init; }
		
		/// <summary>
		/// The snippet contents which are inserted into a document
		/// </summary>
		public string TextValue { get; init; }
		
		
		/// <remarks>
		/// Is virtual because it has to work together with the EqualityContract property, for which there is no way to determine the correct value during consumer code generation.
		/// </remarks>
		public virtual bool Equals(TextSnippetJson? other)
			=> ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(x: TextKey, y: other.TextKey) && EqualityComparer<string>.Default.Equals(x: TextValue, y: other.TextValue);


		/// <summary>
		/// Shows the inherited Id as the identifier and the snippet as a key-to-text mapping, so
		/// the debugger view pairs the abbreviation with the text it expands to. Both strings are
		/// passed as they stand, even when the JSON left them unset.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder: Builder).Id.Add(value: Id).Data.AddMapping(Key: TextKey, Value: TextValue);
	}
}
