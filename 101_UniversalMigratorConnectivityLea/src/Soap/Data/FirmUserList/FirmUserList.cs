/*
 * Record types that XmlSerializer fills from a nested XML document rooted at Sync: Sync holds
 * StaffList and BranchList elements plus a Type attribute, BranchList holds Branch items, each
 * Branch holds a Fields wrapper, and Fields holds Field name/value pairs. Every record derives
 * from DisplayRecord and keeps its values in private readonly fields that only init accessors and
 * the copy constructor write. Each one overrides ToString, PrintMembers, GetHashCode and Equals
 * and supplies a copy constructor. Each of these first calls the DisplayRecord version, then
 * handles its own fields in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList
{
  /// <summary>
  /// Both elements stay as raw XML text in string properties, with no conversion to bool. Equality
  /// therefore compares the exact text, and "true" and "True" count as different values.
  /// </summary>
  [XmlRoot( ElementName = "OpenWebURL" )]
  public record OpenWebURL : DisplayRecord
  {
    /// <summary>
    /// Readonly backing fields are written only by the init accessors below and by the copy
    /// constructor, so their values cannot change once the object has been initialized.
    /// </summary>
    private readonly string InDefaultBrowserField;
    private readonly string IntegratedWebKitField;

    [XmlElement( ElementName = "InDefaultBrowser" )]
    public string InDefaultBrowser
    {
      get
      {
        return ( this.InDefaultBrowserField );
      }
      init
      {
        ( this.InDefaultBrowserField ) = ( value );
      }
    }
    [XmlElement( ElementName = "IntegratedWebKit" )]
    public string IntegratedWebKit
    {
      get
      {
        return ( this.IntegratedWebKitField );
      }
      init
      {
        ( this.IntegratedWebKitField ) = ( value );
      }
    }

    /// <summary>
    /// Builds "TypeName { members }" using the runtime type name, so a derived record prints its
    /// own name. With base members printing nothing, InDefaultBrowser "1" and IntegratedWebKit "0"
    /// give "OpenWebURL { InDefaultBrowser = 1, IntegratedWebKit = 0 }".
    /// </summary>
    public override string ToString()
    {
      StringBuilder Builder = new StringBuilder();
      Builder.Append( $"{this.GetType().Name}" );
      Builder.Append( " { " );

      // PrintMembers here always returns true, so the space before the closing brace is always
      // added.
      if ( this.PrintMembers( Builder ) )
      {
        Builder.Append( ' ' );
      }

      Builder.Append( '}' );

      return ( Builder.ToString() );
    }

    /// <summary>
    /// The ", " separator is added only when the base reported that it wrote something, so the
    /// output never begins with a stray comma. A null property is appended as nothing, which leaves
    /// "InDefaultBrowser = " with an empty value.
    /// </summary>
    protected override bool PrintMembers( StringBuilder builder )
    {
      if ( base.PrintMembers( builder ) )
      {
        builder.Append( ", " );
      }

      builder.Append( $"{nameof( this.InDefaultBrowser )} = " );
      builder.Append( ( this.InDefaultBrowser ) );
      builder.Append( $", {nameof( this.IntegratedWebKit )} = " );
      builder.Append( ( this.IntegratedWebKit ) );

      return ( true );
    }

    /// <summary>
    /// Folds the base hash and each field's hash into one value by multiply-then-add, and the
    /// multiplication wraps in the default unchecked context. A null string hashes to 0. For
    /// example, base 0, first field hash 5 and second null give (0 + 5) * -1521134295, which wraps
    /// to 984263117, times -1521134295 plus 0 again.
    /// </summary>
    public override int GetHashCode()
    {
      return ( base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.InDefaultBrowserField ) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.IntegratedWebKitField );
    }
    /// <summary>
    /// The reference check returns true at once for the same instance. Otherwise other's fields are
    /// read only after base.Equals(other) has returned true, because &amp;&amp; short-circuits, so
    /// the base comparison decides the null case. Strings compare ordinally and case-sensitively.
    /// </summary>
    public virtual bool Equals( OpenWebURL other )
    {
      return ( ( ( object )this == ( object )( other ) ) || ( ( base.Equals( other ) ) && ( EqualityComparer<string>.Default.Equals( this.InDefaultBrowserField, other.InDefaultBrowserField ) ) && ( EqualityComparer<string>.Default.Equals( this.IntegratedWebKitField, other.IntegratedWebKitField ) ) ) );
    }

    /// <summary>
    /// Used by with-expressions: it copies the base state and then both strings, so the copy starts
    /// equal to the original until an init assignment in the with-expression changes one of them.
    /// </summary>
    protected OpenWebURL( OpenWebURL original )
      : base( original )
    {
      ( this.InDefaultBrowserField ) = ( original.InDefaultBrowserField );
      ( this.IntegratedWebKitField ) = ( original.IntegratedWebKitField );
    }
    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to create the instance before it
    /// assigns the properties.
    /// </summary>
    public OpenWebURL()
      : base()
    {
    }
  }
}
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList
{
  /// <summary>
  /// Wraps the repeated Staff elements of a StaffList element into a single list.
  /// </summary>
  [XmlRoot( ElementName = "StaffList" )]
  public record StaffList : DisplayRecord
  {
    /// <summary>
    /// Only the reference is readonly: items can still be added to or removed from the list after
    /// construction.
    /// </summary>
    private readonly List<Staff> StaffField;

    /// <summary>
    /// XmlElement on a list makes XmlSerializer read each repeated Staff child directly as one
    /// item, with no extra wrapper element around them.
    /// </summary>
    [XmlElement( ElementName = "Staff" )]
    public List<Staff> Staff
    {
      get
      {
        return ( this.StaffField );
      }
      init
      {
        ( this.StaffField ) = ( value );
      }
    }

    public override string ToString()
    {
      StringBuilder Builder = new StringBuilder();
      Builder.Append( $"{this.GetType().Name}" );
      Builder.Append( " { " );

      if ( this.PrintMembers( Builder ) )
      {
        Builder.Append( ' ' );
      }

      Builder.Append( '}' );

      return ( Builder.ToString() );
    }

    protected override bool PrintMembers( StringBuilder builder )
    {
      if ( base.PrintMembers( builder ) )
      {
        builder.Append( ", " );
      }

      builder.Append( $"{nameof( this.Staff )} = " );
      // List<T> does not override ToString, so this appends the list's type name rather than its
      // Staff items, and appends nothing when the list is null.
      builder.Append( ( this.Staff ) );

      return ( true );
    }

    public override int GetHashCode()
    {
      // List<T> uses reference hashing, so two StaffList records whose lists hold the same items
      // but are different list objects usually hash differently.
      return ( base.GetHashCode() * -1521134295 + EqualityComparer<List<Staff>>.Default.GetHashCode( this.StaffField ) );
    }
    public virtual bool Equals( StaffList other )
    {
      // List equality here is reference equality: only records that share the very same list
      // instance, or both have null lists, can be equal.
      return ( ( ( object )this == ( object )( other ) ) || ( ( base.Equals( other ) ) && ( EqualityComparer<List<Staff>>.Default.Equals( this.StaffField, other.StaffField ) ) ) );
    }

    /// <summary>
    /// The list reference is shared, not duplicated, so adding a Staff through a with-copy also
    /// changes the original's list.
    /// </summary>
    protected StaffList( StaffList original )
      : base( original )
    {
      ( this.StaffField ) = ( original.StaffField );
    }
    public StaffList()
      : base()
    {
    }
  }
}
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList
{
  /// <summary>
  /// One name/value pair from a Fields element. Both parts are kept as text exactly as read.
  /// </summary>
  [XmlRoot( ElementName = "Field" )]
  public record Field : DisplayRecord
  {
    private readonly string FieldIdField;
    private readonly string ValueField;

    [XmlElement( ElementName = "FieldId" )]
    public string FieldId
    {
      get
      {
        return ( this.FieldIdField );
      }
      init
      {
        ( this.FieldIdField ) = ( value );
      }
    }
    [XmlElement( ElementName = "Value" )]
    public string Value
    {
      get
      {
        return ( this.ValueField );
      }
      init
      {
        ( this.ValueField ) = ( value );
      }
    }

    /// <summary>
    /// Extends the base debugger display: it takes the builder the base returns, passes FieldId as
    /// the name and Value as the value to its Data.AddNameValue, and returns that call's result for
    /// further chaining.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
      return ( base.GetDebuggerDisplayBuilder( Builder ).Data.AddNameValue( this.FieldId, this.Value ) );
    }

    public override string ToString()
    {
      StringBuilder Builder = new StringBuilder();
      Builder.Append( $"{this.GetType().Name}" );
      Builder.Append( " { " );

      if ( this.PrintMembers( Builder ) )
      {
        Builder.Append( ' ' );
      }

      Builder.Append( '}' );

      return ( Builder.ToString() );
    }

    protected override bool PrintMembers( StringBuilder builder )
    {
      if ( base.PrintMembers( builder ) )
      {
        builder.Append( ", " );
      }

      builder.Append( $"{nameof( this.FieldId )} = " );
      builder.Append( ( this.FieldId ) );
      builder.Append( $", {nameof( this.Value )} = " );
      builder.Append( ( this.Value ) );

      return ( true );
    }

    public override int GetHashCode()
    {
      // Field order matters: swapping FieldIdField and ValueField would give a pair with swapped
      // contents a different hash in most cases.
      return ( base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.FieldIdField ) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.ValueField );
    }
    public virtual bool Equals( Field other )
    {
      return ( ( ( object )this == ( object )( other ) ) || ( ( base.Equals( other ) ) && ( EqualityComparer<string>.Default.Equals( this.FieldIdField, other.FieldIdField ) ) && ( EqualityComparer<string>.Default.Equals( this.ValueField, other.ValueField ) ) ) );
    }

    protected Field( Field original )
      : base( original )
    {
      ( this.FieldIdField ) = ( original.FieldIdField );
      ( this.ValueField ) = ( original.ValueField );
    }
    public Field()
      : base()
    {
    }
  }
}
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList
{
  /// <summary>
  /// Wrapper whose only content is the repeated Field children, used by Branch.Fields.
  /// </summary>
  [XmlRoot( ElementName = "Fields" )]
  public record Fields : DisplayRecord
  {
    /// <summary>
    /// Named FieldField because the property it backs is called Field. As with the other lists, the
    /// reference is fixed but the contents are mutable.
    /// </summary>
    private readonly List<Field> FieldField;

    [XmlElement( ElementName = "Field" )]
    public List<Field> Field
    {
      get
      {
        return ( this.FieldField );
      }
      init
      {
        ( this.FieldField ) = ( value );
      }
    }

    public override string ToString()
    {
      StringBuilder Builder = new StringBuilder();
      Builder.Append( $"{this.GetType().Name}" );
      Builder.Append( " { " );

      if ( this.PrintMembers( Builder ) )
      {
        Builder.Append( ' ' );
      }

      Builder.Append( '}' );

      return ( Builder.ToString() );
    }

    protected override bool PrintMembers( StringBuilder builder )
    {
      if ( base.PrintMembers( builder ) )
      {
        builder.Append( ", " );
      }

      builder.Append( $"{nameof( this.Field )} = " );
      // Appends the list's type name, not the Field entries, because List<T> keeps the default
      // ToString.
      builder.Append( ( this.Field ) );

      return ( true );
    }

    public override int GetHashCode()
    {
      // Hashing follows the list reference, not its items, matching the reference-based Equals
      // below.
      return ( base.GetHashCode() * -1521134295 + EqualityComparer<List<Field>>.Default.GetHashCode( this.FieldField ) );
    }
    public virtual bool Equals( Fields other )
    {
      // Two Fields records with separately deserialized but identical Field lists are not equal,
      // since the lists are different objects.
      return ( ( ( object )this == ( object )( other ) ) || ( ( base.Equals( other ) ) && ( EqualityComparer<List<Field>>.Default.Equals( this.FieldField, other.FieldField ) ) ) );
    }

    protected Fields( Fields original )
      : base( original )
    {
      ( this.FieldField ) = ( original.FieldField );
    }
    public Fields()
      : base()
    {
    }
  }
}
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList
{
  /// <summary>
  /// One Branch element. Fields nests the branch's name/value pairs, and every other member is kept
  /// as plain text.
  /// </summary>
  [XmlRoot( ElementName = "Branch" )]
  public record Branch : DisplayRecord
  {
    private readonly string BranchIdField;
    /// <summary>
    /// The main-branch flag is kept as the element's text rather than a bool, so callers must
    /// interpret its value themselves.
    /// </summary>
    private readonly string IsMainBranchField;
    /// <summary>
    /// Holds the nested Fields record, so comparing or hashing a Branch also runs the Fields list
    /// comparison, which is by reference.
    /// </summary>
    private readonly Fields FieldsField;
    private readonly string NameField;
    private readonly string DisplayNameField;
    private readonly string DescriptionField;

    [XmlElement( ElementName = "BranchId" )]
    public string BranchId
    {
      get
      {
        return ( this.BranchIdField );
      }
      init
      {
        ( this.BranchIdField ) = ( value );
      }
    }
    [XmlElement( ElementName = "IsMainBranch" )]
    public string IsMainBranch
    {
      get
      {
        return ( this.IsMainBranchField );
      }
      init
      {
        ( this.IsMainBranchField ) = ( value );
      }
    }
    [XmlElement( ElementName = "Fields" )]
    public Fields Fields
    {
      get
      {
        return ( this.FieldsField );
      }
      init
      {
        ( this.FieldsField ) = ( value );
      }
    }
    [XmlElement( ElementName = "Name" )]
    public string Name
    {
      get
      {
        return ( this.NameField );
      }
      init
      {
        ( this.NameField ) = ( value );
      }
    }
    [XmlElement( ElementName = "DisplayName" )]
    public string DisplayName
    {
      get
      {
        return ( this.DisplayNameField );
      }
      init
      {
        ( this.DisplayNameField ) = ( value );
      }
    }
    [XmlElement( ElementName = "Description" )]
    public string Description
    {
      get
      {
        return ( this.DescriptionField );
      }
      init
      {
        ( this.DescriptionField ) = ( value );
      }
    }

    public override string ToString()
    {
      StringBuilder Builder = new StringBuilder();
      Builder.Append( $"{this.GetType().Name}" );
      Builder.Append( " { " );

      if ( this.PrintMembers( Builder ) )
      {
        Builder.Append( ' ' );
      }

      Builder.Append( '}' );

      return ( Builder.ToString() );
    }

    protected override bool PrintMembers( StringBuilder builder )
    {
      if ( base.PrintMembers( builder ) )
      {
        builder.Append( ", " );
      }

      builder.Append( $"{nameof( this.BranchId )} = " );
      builder.Append( ( this.BranchId ) );
      builder.Append( $", {nameof( this.IsMainBranch )} = " );
      builder.Append( ( this.IsMainBranch ) );
      builder.Append( $", {nameof( this.Fields )} = " );
      // Appending the Fields record calls its ToString, which nests "Fields { Field = ... }"
      // inside this output, or appends nothing when Fields is null.
      builder.Append( ( this.Fields ) );
      builder.Append( $", {nameof( this.Name )} = " );
      builder.Append( ( this.Name ) );
      builder.Append( $", {nameof( this.DisplayName )} = " );
      builder.Append( ( this.DisplayName ) );
      builder.Append( $", {nameof( this.Description )} = " );
      builder.Append( ( this.Description ) );

      return ( true );
    }

    public override int GetHashCode()
    {
      // Six-step chain in declaration order. Adding a field means appending one more "*
      // -1521134295 + hash" step and adding the matching check in Equals, so that equal records
      // keep equal hashes.
      return ( ( ( ( ( ( base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.BranchIdField ) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.IsMainBranchField ) ) * -1521134295 + EqualityComparer<Fields>.Default.GetHashCode( this.FieldsField ) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.NameField ) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.DisplayNameField ) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.DescriptionField ) );
    }
    public virtual bool Equals( Branch other )
    {
      // The comparison stops at the first field that differs. Fields is compared through its own
      // Equals, which needs the same Field list instance.
      return ( ( ( object )this == ( object )( other ) ) || ( ( base.Equals( other ) ) && ( EqualityComparer<string>.Default.Equals( this.BranchIdField, other.BranchIdField ) ) && ( EqualityComparer<string>.Default.Equals( this.IsMainBranchField, other.IsMainBranchField ) ) && ( EqualityComparer<Fields>.Default.Equals( this.FieldsField, other.FieldsField ) ) && ( EqualityComparer<string>.Default.Equals( this.NameField, other.NameField ) ) && ( EqualityComparer<string>.Default.Equals( this.DisplayNameField, other.DisplayNameField ) ) && ( EqualityComparer<string>.Default.Equals( this.DescriptionField, other.DescriptionField ) ) ) );
    }

    /// <summary>
    /// Shallow copy: the copy and the original share the same Fields record, and through it the
    /// same list.
    /// </summary>
    protected Branch( Branch original )
      : base( original )
    {
      ( this.BranchIdField ) = ( original.BranchIdField );
      ( this.IsMainBranchField ) = ( original.IsMainBranchField );
      ( this.FieldsField ) = ( original.FieldsField );
      ( this.NameField ) = ( original.NameField );
      ( this.DisplayNameField ) = ( original.DisplayNameField );
      ( this.DescriptionField ) = ( original.DescriptionField );
    }
    public Branch()
      : base()
    {
    }
  }
}
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList
{
  /// <summary>
  /// Collects the repeated Branch children of a BranchList element, in document order, into one
  /// list.
  /// </summary>
  [XmlRoot( ElementName = "BranchList" )]
  public record BranchList : DisplayRecord
  {
    private readonly List<Branch> BranchField;

    [XmlElement( ElementName = "Branch" )]
    public List<Branch> Branch
    {
      get
      {
        return ( this.BranchField );
      }
      init
      {
        ( this.BranchField ) = ( value );
      }
    }

    public override string ToString()
    {
      StringBuilder Builder = new StringBuilder();
      Builder.Append( $"{this.GetType().Name}" );
      Builder.Append( " { " );

      if ( this.PrintMembers( Builder ) )
      {
        Builder.Append( ' ' );
      }

      Builder.Append( '}' );

      return ( Builder.ToString() );
    }

    protected override bool PrintMembers( StringBuilder builder )
    {
      if ( base.PrintMembers( builder ) )
      {
        builder.Append( ", " );
      }

      builder.Append( $"{nameof( this.Branch )} = " );
      // Appends the list's type name, not the branches themselves.
      builder.Append( ( this.Branch ) );

      return ( true );
    }

    public override int GetHashCode()
    {
      // A reference-based list hash, consistent with Equals comparing the list by reference.
      return ( base.GetHashCode() * -1521134295 + EqualityComparer<List<Branch>>.Default.GetHashCode( this.BranchField ) );
    }
    public virtual bool Equals( BranchList other )
    {
      return ( ( ( object )this == ( object )( other ) ) || ( ( base.Equals( other ) ) && ( EqualityComparer<List<Branch>>.Default.Equals( this.BranchField, other.BranchField ) ) ) );
    }

    /// <summary>
    /// The with-copy shares the Branch list with the original.
    /// </summary>
    protected BranchList( BranchList original )
      : base( original )
    {
      ( this.BranchField ) = ( original.BranchField );
    }
    public BranchList()
      : base()
    {
    }
  }
}
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList
{
  /// <summary>
  /// Root record: XmlSerializer starts here and fills the nested records from its child elements.
  /// </summary>
  [XmlRoot( ElementName = "Sync" )]
  public record Sync : DisplayRecord
  {
    private readonly User UserField;
    private readonly Suburbs SuburbsField;
    private readonly Firm FirmField;
    private readonly StaffList StaffListField;
    private readonly BranchList BranchListField;
    /// <summary>
    /// Type comes from an XML attribute on the Sync element itself, not from a child element like
    /// the other members.
    /// </summary>
    private readonly string TypeField;

    [XmlElement( ElementName = "User" )]
    public User User
    {
      get
      {
        return ( this.UserField );
      }
      init
      {
        ( this.UserField ) = ( value );
      }
    }
    [XmlElement( ElementName = "Suburbs" )]
    public Suburbs Suburbs
    {
      get
      {
        return ( this.SuburbsField );
      }
      init
      {
        ( this.SuburbsField ) = ( value );
      }
    }
    [XmlElement( ElementName = "Firm" )]
    public Firm Firm
    {
      get
      {
        return ( this.FirmField );
      }
      init
      {
        ( this.FirmField ) = ( value );
      }
    }
    [XmlElement( ElementName = "StaffList" )]
    public StaffList StaffList
    {
      get
      {
        return ( this.StaffListField );
      }
      init
      {
        ( this.StaffListField ) = ( value );
      }
    }
    [XmlElement( ElementName = "BranchList" )]
    public BranchList BranchList
    {
      get
      {
        return ( this.BranchListField );
      }
      init
      {
        ( this.BranchListField ) = ( value );
      }
    }
    /// <summary>
    /// XmlAttribute reads Type="..." from the Sync start tag, and the value is left null when the
    /// attribute is absent.
    /// </summary>
    [XmlAttribute( AttributeName = "Type" )]
    public string Type
    {
      get
      {
        return ( this.TypeField );
      }
      init
      {
        ( this.TypeField ) = ( value );
      }
    }

    public override string ToString()
    {
      StringBuilder Builder = new StringBuilder();
      Builder.Append( $"{this.GetType().Name}" );
      Builder.Append( " { " );

      if ( this.PrintMembers( Builder ) )
      {
        Builder.Append( ' ' );
      }

      Builder.Append( '}' );

      return ( Builder.ToString() );
    }

    protected override bool PrintMembers( StringBuilder builder )
    {
      if ( base.PrintMembers( builder ) )
      {
        builder.Append( ", " );
      }

      builder.Append( $"{nameof( this.User )} = " );
      // Each nested record is appended through its own ToString, so one call prints the whole
      // tree, apart from lists, which show only their type name.
      builder.Append( ( this.User ) );
      builder.Append( $", {nameof( this.Suburbs )} = " );
      builder.Append( ( this.Suburbs ) );
      builder.Append( $", {nameof( this.Firm )} = " );
      builder.Append( ( this.Firm ) );
      builder.Append( $", {nameof( this.StaffList )} = " );
      builder.Append( ( this.StaffList ) );
      builder.Append( $", {nameof( this.BranchList )} = " );
      builder.Append( ( this.BranchList ) );
      builder.Append( $", {nameof( this.Type )} = " );
      builder.Append( ( this.Type ) );

      return ( true );
    }

    public override int GetHashCode()
    {
      // The order of the User, Suburbs, Firm, StaffList, BranchList and Type steps must match the
      // field order used by Equals and the copy constructor when members are added.
      return ( ( ( ( ( ( base.GetHashCode() * -1521134295 + EqualityComparer<User>.Default.GetHashCode( this.UserField ) ) * -1521134295 + EqualityComparer<Suburbs>.Default.GetHashCode( this.SuburbsField ) ) * -1521134295 + EqualityComparer<Firm>.Default.GetHashCode( this.FirmField ) ) * -1521134295 + EqualityComparer<StaffList>.Default.GetHashCode( this.StaffListField ) ) * -1521134295 + EqualityComparer<BranchList>.Default.GetHashCode( this.BranchListField ) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode( this.TypeField ) );
    }
    public virtual bool Equals( Sync other )
    {
      // Nested records compare through their own Equals, so equality reaches down to StaffList and
      // BranchList. Those two compare their lists by reference, which makes two separate
      // deserializations of the same XML unequal.
      return ( ( ( object )this == ( object )( other ) ) || ( ( base.Equals( other ) ) && ( EqualityComparer<User>.Default.Equals( this.UserField, other.UserField ) ) && ( EqualityComparer<Suburbs>.Default.Equals( this.SuburbsField, other.SuburbsField ) ) && ( EqualityComparer<Firm>.Default.Equals( this.FirmField, other.FirmField ) ) && ( EqualityComparer<StaffList>.Default.Equals( this.StaffListField, other.StaffListField ) ) && ( EqualityComparer<BranchList>.Default.Equals( this.BranchListField, other.BranchListField ) ) && ( EqualityComparer<string>.Default.Equals( this.TypeField, other.TypeField ) ) ) );
    }

    /// <summary>
    /// Shallow copy: a with-expression on Sync shares every nested record, and their lists, with
    /// the original.
    /// </summary>
    protected Sync( Sync original )
      : base( original )
    {
      ( this.UserField ) = ( original.UserField );
      ( this.SuburbsField ) = ( original.SuburbsField );
      ( this.FirmField ) = ( original.FirmField );
      ( this.StaffListField ) = ( original.StaffListField );
      ( this.BranchListField ) = ( original.BranchListField );
      ( this.TypeField ) = ( original.TypeField );
    }
    /// <summary>
    /// Public parameterless constructor required for XmlSerializer to create the root record.
    /// </summary>
    public Sync()
      : base()
    {
    }
  }
}
