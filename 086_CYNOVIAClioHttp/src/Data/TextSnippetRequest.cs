/*
 * Builds a text snippet's content. GetNextContent passes Phrase, Snippet and Whole_Word to
 * AddProperty under "phrase", "snippet" and "whole_word", then returns the ExpandoObject.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Extensions;

namespace CYNOVIA.Clio.Http.Data {
	public class TextSnippetRequest : RequestBase {
		public Optional<string> Phrase { get; set; } = new();
		public Optional<string> Snippet { get; set; } = new();
		public Optional<bool?> Whole_Word { get; set; } = new();
		protected override object? GetNextContent() {
			ExpandoObject ret = new ExpandoObject()
				   .AddProperty(Phrase, "phrase")
				   .AddProperty(Snippet, "snippet")
				   .AddProperty(Whole_Word, "whole_word");
			return ret;
		}
	}
}
