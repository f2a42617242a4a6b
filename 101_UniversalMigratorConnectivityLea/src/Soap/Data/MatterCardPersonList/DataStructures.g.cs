using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

#pragma warning disable CS0612, CS0618

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCardPersonList;

[XmlRoot(ElementName = "Matter")]
public record Matter : DisplayRecord, IDeleteCode
{
    private readonly string cmd;
    private readonly string cme;
    private readonly string cmf;
    private readonly string cmg;
    private readonly string cmh;
    private readonly string cmi;
    private readonly string cmj;
    private readonly string cmk;
    private readonly PersonReference cml;
    private readonly PersonReference cmm;
    private readonly PersonReference cmn;
    private readonly PersonReference cmo;
    private readonly Description cmp;
    private readonly string cmq;
    private readonly Substitution cmr;
    private readonly ACL cms;
    private readonly string cmt;
    private readonly string cmu;
    private readonly object cmv;
    private readonly string cmw;
    private readonly MatterCardList cmx;
    private readonly string cmy;
    private readonly string cmz;
    private readonly long cna;
    private readonly string cnb;
        
    public override string ToString()
    {
        var s = new StringBuilder();
        s.Append(nameof(Matter));
        s.Append(" { ");
        if (PrintMembers(s))
        {
            s.Append(' ');
        }
        s.Append('}');
        return s.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(Type));
        builder.Append(" = ");
        builder.Append(Type);
        builder.Append(", ");
        builder.Append(nameof(State));
        builder.Append(" = ");
        builder.Append(State);
        builder.Append(", ");
        builder.Append(nameof(DeleteCode));
        builder.Append(" = ");
        builder.Append(DeleteCode);
        builder.Append(", ");
        builder.Append(nameof(LastUpdate));
        builder.Append(" = ");
        builder.Append(LastUpdate);
        builder.Append(", ");
        builder.Append(nameof(OtherRefs));
        builder.Append(" = ");
        builder.Append(OtherRefs);
        builder.Append(", ");
        builder.Append(nameof(FileNumber));
        builder.Append(" = ");
        builder.Append(FileNumber);
        builder.Append(", ");
        builder.Append(nameof(Status));
        builder.Append(" = ");
        builder.Append(Status);
        builder.Append(", ");
        builder.Append(nameof(Staff));
        builder.Append(" = ");
        builder.Append(Staff);
        builder.Append(", ");
        builder.Append(nameof(Responsible));
        builder.Append(" = ");
        builder.Append(Responsible);
        builder.Append(", ");
        builder.Append(nameof(Acting));
        builder.Append(" = ");
        builder.Append(Acting);
        builder.Append(", ");
        builder.Append(nameof(Assisting));
        builder.Append(" = ");
        builder.Append(Assisting);
        builder.Append(", ");
        builder.Append(nameof(Credit));
        builder.Append(" = ");
        builder.Append(Credit);
        builder.Append(", ");
        builder.Append(nameof(Description));
        builder.Append(" = ");
        builder.Append(Description);
        builder.Append(", ");
        builder.Append(nameof(CustomDescription));
        builder.Append(" = ");
        builder.Append(CustomDescription);
        builder.Append(", ");
        builder.Append(nameof(Substitution));
        builder.Append(" = ");
        builder.Append(Substitution);
        builder.Append(", ");
        builder.Append(nameof(ACL));
        builder.Append(" = ");
        builder.Append(ACL);
        builder.Append(", ");
        builder.Append(nameof(IsCurrent));
        builder.Append(" = ");
        builder.Append(IsCurrent);
        builder.Append(", ");
        builder.Append(nameof(TaxFree));
        builder.Append(" = ");
        builder.Append(TaxFree);
        builder.Append(", ");
        builder.Append(nameof(BillingCategoryId));
        builder.Append(" = ");
        builder.Append(BillingCategoryId);
        builder.Append(", ");
        builder.Append(nameof(InstanceGuid));
        builder.Append(" = ");
        builder.Append(InstanceGuid);
        builder.Append(", ");
        builder.Append(nameof(Cards));
        builder.Append(" = ");
        builder.Append(Cards);
        builder.Append(", ");
        builder.Append(nameof(InstructionDate));
        builder.Append(" = ");
        builder.Append(InstructionDate);
        builder.Append(", ");
        builder.Append(nameof(Guid));
        builder.Append(" = ");
        builder.Append(Guid);
        builder.Append(", ");
        builder.Append(nameof(Ver));
        builder.Append(" = ");
        builder.Append(Ver.ToString());
        builder.Append(", ");
        builder.Append(nameof(Text));
        builder.Append(" = ");
        builder.Append(Text);
        return true;
    }
        
    [XmlElement(ElementName = "Type")]
    public string Type { get => cmd; init => cmd = value; }
        
    [XmlElement(ElementName = "State")]
    public string State { get => cme; init => cme = value; }
        
    [XmlElement(ElementName = "DeleteCode")]
    public string DeleteCode { get => cmf; init => cmf = value; }
        
    [XmlElement(ElementName = "LastUpdate")]
    public string LastUpdate { get => cmg; init => cmg = value; }
        
    [XmlElement(ElementName = "OtherRefs")]
    public string OtherRefs { get => cmh; init => cmh = value; }
        
    [XmlElement(ElementName = "FileNumber")]
    public string FileNumber { get => cmi; init => cmi = value; }
        
    [XmlElement(ElementName = "Status")]
    public string Status { get => cmj; init => cmj = value; }
        
    [XmlElement(ElementName = "Staff")]
    public string Staff { get => cmk; init => cmk = value; }
        
    [XmlElement(ElementName = "Responsible")]
    public PersonReference Responsible { get => cml; init => cml = value; }
        
    [XmlElement(ElementName = "Acting")]
    public PersonReference Acting { get => cmm; init => cmm = value; }
        
    [XmlElement(ElementName = "Assisting")]
    public PersonReference Assisting { get => cmn; init => cmn = value; }
        
    [XmlElement(ElementName = "Credit")]
    public PersonReference Credit { get => cmo; init => cmo = value; }
        
    [XmlElement(ElementName = "Description")]
    public Description Description { get => cmp; init => cmp = value; }
        
    [XmlElement(ElementName = "CustomDescription")]
    public string CustomDescription { get => cmq; init => cmq = value; }
        
    [XmlElement(ElementName = "Substitution")]
    public Substitution Substitution { get => cmr; init => cmr = value; }
        
    [XmlElement(ElementName = "ACL")]
    public ACL ACL { get => cms; init => cms = value; }
        
    [XmlElement(ElementName = "IsCurrent")]
    public string IsCurrent { get => cmt; init => cmt = value; }
        
    [XmlElement(ElementName = "TaxFree")]
    public string TaxFree { get => cmu; init => cmu = value; }
        
    [XmlElement(ElementName = "BillingCategoryId")]
    public object BillingCategoryId { get => cmv; init => cmv = value; }
        
    [XmlElement(ElementName = "InstanceGuid")]
    public string InstanceGuid { get => cmw; init => cmw = value; }
        
    [XmlElement(ElementName = "Cards")]
    public MatterCardList Cards { get => cmx; init => cmx = value; }
        
    [XmlElement(ElementName = "InstructionDate")]
    public string InstructionDate { get => cmy; init => cmy = value; }
        
    [XmlAttribute(AttributeName = "guid")]
    public string Guid { get => cmz; init => cmz = value; }
        
    [XmlAttribute(AttributeName = "ver")]
    public long Ver { get => cna; init => cna = value; }
        
    [XmlText]
    public string Text { get => cnb; init => cnb = value; }
}

[XmlRoot(ElementName = "MatterList")]
public record MatterList : DisplayRecord
{
    private readonly List<Matter> cnc;
    private readonly long cnd;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Postfix.AddCount(Matter, nameof(Matter));
        
    public override string ToString()
    {
        var s = new StringBuilder();
        s.Append(nameof(MatterList));
        s.Append(" { ");
        if (PrintMembers(s))
        {
            s.Append(' ');
        }
        s.Append('}');
        return s.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(Matter));
        builder.Append(" = ");
        builder.Append(Matter);
        builder.Append(", ");
        builder.Append(nameof(LastRowVersionFromBuild));
        builder.Append(" = ");
        builder.Append(LastRowVersionFromBuild.ToString());
        return true;
    }
        
    [XmlElement(ElementName = "Matter")]
    public List<Matter> Matter { get => cnc; init => cnc = value; }
        
    [XmlAttribute(AttributeName = "LastRowVersionFromBuild")]
    public long LastRowVersionFromBuild { get => cnd; init => cnd = value; }
}

[XmlRoot(ElementName = "Persons")]
public record Persons : DisplayRecord
{
    private readonly List<string> cne;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(RecordId);
        
    public override string ToString()
    {
        var s = new StringBuilder();
        s.Append(nameof(Persons));
        s.Append(" { ");
        if (PrintMembers(s))
        {
            s.Append(' ');
        }
        s.Append('}');
        return s.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(RecordId));
        builder.Append(" = ");
        builder.Append(RecordId);
        return true;
    }
        
    [XmlElement(ElementName = "RecordId")]
    public List<string> RecordId { get => cne; init => cne = value; }
}

[XmlRoot(ElementName = "CardList")]
public record CardList : DisplayRecord
{
    private readonly List<Card> cnf;
    private readonly long cng;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Postfix.AddCount(Card, "listOf_Card");
        
    public override string ToString()
    {
        var s = new StringBuilder();
        s.Append(nameof(CardList));
        s.Append(" { ");
        if (PrintMembers(s))
        {
            s.Append(' ');
        }
        s.Append('}');
        return s.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(Card));
        builder.Append(" = ");
        builder.Append(Card);
        builder.Append(", ");
        builder.Append(nameof(LastRowVersionFromBuild));
        builder.Append(" = ");
        builder.Append(LastRowVersionFromBuild.ToString());
        return true;
    }
        
    [XmlElement(ElementName = "Card")]
    public List<Card> Card { get => cnf; init => cnf = value; }
        
    [XmlAttribute(AttributeName = "LastRowVersionFromBuild")]
    public long LastRowVersionFromBuild { get => cng; init => cng = value; }
}
