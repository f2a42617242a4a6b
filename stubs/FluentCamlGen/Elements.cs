// Stands in for FluentCamlGen (not served here): the CAML elements the tree uses.
using System.Xml.Linq;

namespace FluentCamlGen.CamlGen.Elements.Core;

/// <summary>
/// One CAML element; ToString gives its XML on one line.
/// </summary>
public abstract class BaseCoreElement
{
	protected BaseCoreElement(string Name, params IEnumerable<object> Content)
	{
		Element = new XElement(Name, Content.Select(x => x is BaseCoreElement Child ? Child.Element : x));
	}

	private XElement Element { get; }

	public override string ToString() => Element.ToString(SaveOptions.DisableFormatting);
}

public class FieldRef : BaseCoreElement
{
	public FieldRef(string Name) : base(nameof(FieldRef), new XAttribute(nameof(Name), Name))
	{
	}
}

public class ViewFields : BaseCoreElement
{
	public ViewFields(IEnumerable<FieldRef> Fields) : base(nameof(ViewFields), Fields)
	{
	}
}

public class View : BaseCoreElement
{
	public View(IEnumerable<BaseCoreElement> Elements) : base(nameof(View), Elements)
	{
	}
}
