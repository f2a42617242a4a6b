/*
 * Describes one error entry with a description, a pointer and a parameter, all nullable strings
 * that are set only at initialization. The debugger display puts the description in the builder's
 * Data section and the pointer and parameter in its Postfix section. ToString, PrintMembers,
 * Equals and GetHashCode extend the DisplayRecord base with these three strings in the same fixed
 * order.
 */
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Connectivity.ZenleVik
{
    /// <summary>Class storing the `Description,Pointer,Parameter`</summary>
    public partial record ErrorJson : DisplayRecord
    {
        private readonly string? _Description;
        private readonly string? _Pointer;
        private readonly string? _Parameter;

        /// <summary>Constructor copying</summary>
        /// <param name="original">Original to copy values from</param>
        protected ErrorJson(ErrorJson original)
            : base(original)
        {
            _Description = original._Description;
            _Pointer = original._Pointer;
            _Parameter = original._Parameter;
        }


        /// <summary>
        ///     @`Description` Property
        /// </summary>
        public string? Description
        {
            get => _Description;
            init => _Description = value;
        }

        /// <summary>
        ///     @`Pointer` Property
        /// </summary>
        public string? Pointer
        {
            get => _Pointer;
            init => _Pointer = value;
        }

        /// <summary>
        ///     @`Parameter` Property
        /// </summary>
        public string? Parameter
        {
            get => _Parameter;
            init => _Parameter = value;
        }

        /// <summary>
        ///     Renders strings into the debugger display builder
        /// </summary>
        /// <returns>Augmented <paramref name="Builder" /></returns>
        public override DisplayBuilder? GetDebuggerDisplayBuilder(DisplayBuilder? Builder)
        {
            // Description is added to the Data part first, then Pointer and Parameter go to the
            // Postfix part together as one two-element collection.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Description)
              .Postfix.Add([Pointer, Parameter]);
        }


        /// <summary>
        ///     <see cref="M:System.Object.ToString" />
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(Resources.ErrorJson__Opn);

            builder.Append(Resources.ErrorJson__Sep);
            // PrintMembers here always returns true, so a space is always written before the
            // closing brace.
            if(PrintMembers(builder))
            {
                builder.Append(' ');
            }

            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        ///     <see cref="M:Record.PrintMembers" />
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if(base.PrintMembers(builder))
            {
                // The separator between the base's members and these three strings is written only
                // if the base printed something.
                builder.Append(Resources.ErrorJson__Lb);
            }
            builder.Append(Resources.ErrorJson__m_1);
            // A null string appends nothing, so a missing value leaves its label directly followed
            // by the next label.
            builder.Append(Description);
            builder.Append(Resources.ErrorJson__m_2);
            builder.Append(Pointer);
            builder.Append(Resources.ErrorJson__m_3);
            builder.Append(Parameter);
            return true;
        }

        /// <summary><see cref="M:System.Object.GetHashCode" /></summary>
        public override int GetHashCode()
        {
            // Null strings hash to 0 under EqualityComparer<string?>.Default. With all three
            // strings null, the result is therefore the base hash multiplied by -1521134295 three
            // times.
            return (((base.GetHashCode()*-1521134295 + EqualityComparer<string?>.Default.GetHashCode(_Description))*-1521134295 + EqualityComparer<string?>.Default.GetHashCode(_Pointer))*-1521134295 + EqualityComparer<string?>.Default.GetHashCode(_Parameter));
        }

        /// <summary>
        ///     <see cref="Overridable:IEquatable{T}.Equals" />
        /// </summary>
        public virtual bool Equals(ErrorJson? other)
        {
            // Strings compare ordinally and null equals only null. These checks run only after
            // base.Equals(other) returns true, and identical references return true at once.
            return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string?>.Default.Equals(_Description, other._Description) && EqualityComparer<string?>.Default.Equals(_Pointer, other._Pointer) && EqualityComparer<string?>.Default.Equals(_Parameter, other._Parameter);
        }

        /// <summary>
        ///     <see cref="T:ErrorJson" /> record
        /// </summary>
        public ErrorJson()
        {
        }
    }
}
