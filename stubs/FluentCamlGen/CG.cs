// Stands in for FluentCamlGen (not served here): the CAML builders the tree calls.
using FluentCamlGen.CamlGen.Elements.Core;

namespace FluentCamlGen.CamlGen;

/// <summary>
/// Builds CAML elements; an element's ToString gives its XML.
/// </summary>
public static class CG
{
	/// <summary><c>&lt;FieldRef Name="…" /&gt;</c></summary>
	public static FieldRef FieldRef(string Name) => new(Name);

	/// <summary><c>&lt;ViewFields&gt;</c> holding the given field references.</summary>
	public static ViewFields ViewFields(params IEnumerable<FieldRef> Fields) => new(Fields);

	/// <summary><c>&lt;View&gt;</c> holding the given elements.</summary>
	public static View View(params IEnumerable<BaseCoreElement> Elements) => new(Elements);
}
