/*
 * Holds one profile summary as a record whose properties are all init-only, and implements its
 * value behaviour by hand: an EqualityContract, member printing for ToString, a field-by-field
 * hash, field-by-field equality and a copy constructor. Instances are built through object
 * initializers on the public parameterless constructor. Copies go through the protected copy
 * constructor that with-expressions use. PrintMembers, GetHashCode, Equals and the copy
 * constructor each handle the base JsonRecord<string> part first and then walk the same property
 * list, from Database to Project_Custom3, so a new property must be added to all four or it will
 * be missing from printing, hashing, comparison or copies. GetDebuggerDisplayBuilder adds a short
 * debugger view built from WsType, Name, Extension and Type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork
{
    /// <summary>
    /// Every property is init-only, so an instance does not change once it is built. A modified
    /// copy is made with a with-expression, which runs the protected copy constructor below and
    /// then applies the new values.
    /// </summary>
    public record ProfileSummaryJson
    : JsonRecord<string>
    {
        /// <summary>
        /// Records compare this value to tell apart instances of different record types. Returning
        /// typeof(ProfileSummaryJson) marks instances created from this exact type, and a record
        /// derived from this one must return its own type here.
        /// </summary>
        protected override Type EqualityContract
        => typeof(ProfileSummaryJson);

        /// <summary>
        /// Like every string property here, Database is null until it is set. A null prints as
        /// nothing after "Database = " because StringBuilder.Append ignores a null string.
        /// </summary>
        public string Database               { get; init; }

        /// <summary>
        /// WsType is printed through its own ToString. It is also the value added to the Type part
        /// of the debugger display.
        /// </summary>
        public WsType WsType                 { get; init; }

        /// <summary>
        /// Name and Extension are the two values passed through WhereIsNotBlank and JoinDot(1) to
        /// form the Data part of the debugger display.
        /// </summary>
        public string Name                   { get; init; }

        public string Extension              { get; init; }

        /// <summary>
        /// Description and Comment are stored exactly as given, with no trimming. Equality is
        /// ordinal, so two profiles whose text differs only in case or whitespace are not equal.
        /// </summary>
        public string Description            { get; init; }

        /// <summary>
        /// In an expression inside this record, a plain Type means this string property. In a type
        /// position, such as the return type of EqualityContract, the name still resolves to
        /// System.Type.
        /// </summary>
        public string Type                   { get; init; }

        public string SubType                { get; init; }

        public string Comment                { get; init; }

        /// <summary>
        /// Owner, Author, Class and SubClass each sit beside a matching _Description string. The
        /// two are separate properties that are stored, printed and compared independently.
        /// </summary>
        public string Owner                  { get; init; }

        public string Owner_Description      { get; init; }

        public string Author                 { get; init; }

        public string Author_Description     { get; init; }

        public string Class                  { get; init; }

        public string Class_Description      { get; init; }

        public string ContentType            { get; init; }

        public string SubClass               { get; init; }

        public string SubClass_Description   { get; init; }

        /// <summary>
        /// Declared is a separate bool from Is_Declared further down, and the code does not keep
        /// the two in agreement.
        /// </summary>
        public bool Declared                 { get; init; }

        /// <summary>
        /// Default_Security is printed by its type's ToString. It is compared and hashed through
        /// EqualityComparer&lt;DefaultSecurity&gt;.Default, so that type's own Equals and
        /// GetHashCode decide whether two profiles match on it.
        /// </summary>
        public DefaultSecurity Default_Security { get; init; }

        /// <summary>
        /// Workspace_Id is a string, while Document_Number and Version are long. No value is
        /// validated on init.
        /// </summary>
        public string Workspace_Id           { get; init; }

        /// <summary>
        /// An unset Document_Number or Version is 0, which prints as 0 and cannot be told apart
        /// from a real zero.
        /// </summary>
        public long Document_Number          { get; init; }

        public long Version                  { get; init; }

        /// <summary>
        /// The core dates are non-nullable, so an unset one holds default(DateTimeOffset), which
        /// equals DateTimeOffset.MinValue, rather than null. Equality works on the UTC instant:
        /// 10:00 at +02:00 equals 08:00 at +00:00, although ToString prints the two differently.
        /// </summary>
        public DateTimeOffset Create_Date    { get; init; }
        /// <summary>
        /// Create_Profile_Date and Edit_Profile_Date are kept apart from Create_Date and Edit_Date.
        /// Each one is compared on its own.
        /// </summary>
        public DateTimeOffset Create_Profile_Date { get; init; }

        public DateTimeOffset Edit_Date      { get; init; }
        public DateTimeOffset Edit_Profile_Date { get; init; }

        public DateTimeOffset File_Create_Date { get; init; }
        public DateTimeOffset File_Edit_Date { get; init; }
        public DateTimeOffset System_Edit_Date { get; init; }

        /// <summary>
        /// Nothing here ties Is_In_Use to Is_In_Use_By. A true flag with a null name, or a false
        /// flag with a name, is stored exactly as given.
        /// </summary>
        public bool Is_In_Use                { get; init; }
        public string Is_In_Use_By           { get; init; }
        public bool Indexable                { get; init; }
        public bool Is_Checked_Out           { get; init; }
        public bool Is_Declared              { get; init; }
        public bool Is_External              { get; init; }
        public bool Is_External_As_Normal    { get; init; }
        public bool Is_Hipaa                 { get; init; }

        /// <summary>
        /// Iwl, Last_User and Operator are plain strings with no format check. Like the other
        /// strings, they compare ordinally and case-sensitively.
        /// </summary>
        public string Iwl                    { get; init; }
        public string Last_User              { get; init; }
        public string Operator               { get; init; }
        /// <summary>
        /// Retain_Days and Size are long, so byte counts above int's range fit. An unset value is
        /// 0.
        /// </summary>
        public long Retain_Days              { get; init; }
        public long Size                     { get; init; }

        /// <summary>
        /// Custom1 to Custom12 each carry a value and a matching _Description string. The two are
        /// printed, hashed and compared as separate properties, so profiles with the same value but
        /// different descriptions are not equal.
        /// </summary>
        public string Custom1                { get; init; }
        public string Custom1_Description    { get; init; }
        public string Custom2                { get; init; }
        public string Custom2_Description    { get; init; }
        public string Custom3                { get; init; }
        public string Custom3_Description    { get; init; }
        public string Custom4                { get; init; }
        public string Custom4_Description    { get; init; }
        public string Custom5                { get; init; }
        public string Custom5_Description    { get; init; }
        public string Custom6                { get; init; }
        public string Custom6_Description    { get; init; }
        public string Custom7                { get; init; }
        public string Custom7_Description    { get; init; }
        public string Custom8                { get; init; }
        public string Custom8_Description    { get; init; }
        public string Custom9                { get; init; }
        public string Custom9_Description    { get; init; }
        public string Custom10               { get; init; }
        public string Custom10_Description   { get; init; }
        public string Custom11               { get; init; }
        public string Custom11_Description   { get; init; }
        public string Custom12               { get; init; }
        public string Custom12_Description   { get; init; }
        /// <summary>
        /// Custom13 to Custom16 are strings with no description companion.
        /// </summary>
        public string Custom13               { get; init; }
        public string Custom14               { get; init; }
        public string Custom15               { get; init; }
        public string Custom16               { get; init; }
        /// <summary>
        /// Custom17 to Custom20 are double? and stay null when unset, unlike the non-nullable core
        /// numbers. Equality goes through double.Equals, so NaN in both records counts as equal,
        /// while 0.1 + 0.2 and 0.3 do not.
        /// </summary>
        public double? Custom17              { get; init; }
        public double? Custom18              { get; init; }
        public double? Custom19              { get; init; }
        public double? Custom20              { get; init; }
        /// <summary>
        /// Custom21 to Custom24 are nullable dates. Null equals only null, and two values are
        /// compared by UTC instant like the core dates.
        /// </summary>
        public DateTimeOffset? Custom21      { get; init; }
        public DateTimeOffset? Custom22      { get; init; }
        public DateTimeOffset? Custom23      { get; init; }
        public DateTimeOffset? Custom24      { get; init; }
        /// <summary>
        /// Custom25 to Custom28 are three-state bool? values. Null, false and true are all distinct
        /// for equality, and they print as empty text, False and True.
        /// </summary>
        public bool? Custom25                { get; init; }
        public bool? Custom26                { get; init; }
        public bool? Custom27                { get; init; }
        public bool? Custom28                { get; init; }
        /// <summary>
        /// Custom29 and Custom30 return to the value-plus-description pattern of Custom1 to
        /// Custom12.
        /// </summary>
        public string Custom29               { get; init; }
        public string Custom29_Description   { get; init; }
        public string Custom30               { get; init; }
        public string Custom30_Description   { get; init; }

        /// <summary>
        /// Has_Subfolders and the three Project_Custom strings close the property list, and they
        /// are the last members handled by each value member below.
        /// </summary>
        public bool Has_Subfolders           { get; init; }
        public string Project_Custom1        { get; init; }
        public string Project_Custom2        { get; init; }
        public string Project_Custom3        { get; init; }

        /// <summary>
        /// Extends the base debugger display rather than replacing it. The base builder is filled
        /// first, then WsType goes to its Type part, the result of WhereIsNotBlank and JoinDot(1)
        /// over Name and Extension goes to Data, and this record's string Type property goes to
        /// Postfix. The .Type in the chain is the builder's member, not the property.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder ( DisplayBuilder Builder )
        =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(WsType)
        .Data.Add(new[] { Name, Extension } .WhereIsNotBlank() .JoinDot(1))
        .Postfix.Add(Type);

        /// <summary>
        /// Produces text of the form "{ Database = ..., ..., Project_Custom3 = ... }", with the
        /// base members, if any, ahead of Database. Unlike the default record text, no type name
        /// comes before the opening brace.
        /// </summary>
        public override string ToString ( )
        {
            var result = new System.Text.StringBuilder();
                    result.Append("{");
                    result.Append(" ");
                // A false result from PrintMembers would mean nothing was written, and the output
                // would then be just "{ }". When it returns true, the members are padded as "{ " +
                // members + " }".
                if( PrintMembers(result) ) result.Append(' ');
                    result.Append("}");
            return result.ToString();
        }

        /// <summary>
        /// Writes every property as "Label = value", separated by ", ", and returns true to report
        /// that something was written. Strings are appended directly, so null shows as empty text.
        /// Value types go through ToString: bool gives True or False, DateTimeOffset uses the
        /// current culture, and an empty nullable gives empty text.
        /// </summary>
        protected override bool PrintMembers ( System.Text.StringBuilder builder )
        {
            // The base members are written first. The ", " separator is added only when the base
            // reports that it wrote something, so a false base result leaves no leading comma.
            if( base.PrintMembers(builder) ) builder.Append(", ");
                    // Labels are literal text kept in step with the property names by hand.
                    // Renaming a property does not rename its label here.
                    builder.Append("Database = "                 );
                    builder.Append(Database                      );
                    builder.Append(", ");
                    builder.Append("WsType = "                   );
                    builder.Append(WsType.ToString()             );
                    builder.Append(", ");
                    builder.Append("Name = "                     );
                    builder.Append(Name                          );
                    builder.Append(", ");
                    builder.Append("Extension = "                );
                    builder.Append(Extension                     );
                    builder.Append(", ");
                    builder.Append("Description = "              );
                    builder.Append(Description                   );
                    builder.Append(", ");
                    builder.Append("Type = "                     );
                    builder.Append(Type                          );
                    builder.Append(", ");
                    builder.Append("SubType = "                  );
                    builder.Append(SubType                       );
                    builder.Append(", ");
                    builder.Append("Comment = "                  );
                    builder.Append(Comment                       );
                    builder.Append(", ");
                    builder.Append("Owner = "                    );
                    builder.Append(Owner                         );
                    builder.Append(", ");
                    builder.Append("Owner_Description = "        );
                    builder.Append(Owner_Description             );
                    builder.Append(", ");
                    builder.Append("Author = "                   );
                    builder.Append(Author                        );
                    builder.Append(", ");
                    builder.Append("Author_Description = "       );
                    builder.Append(Author_Description            );
                    builder.Append(", ");
                    builder.Append("Class = "                    );
                    builder.Append(Class                         );
                    builder.Append(", ");
                    builder.Append("Class_Description = "        );
                    builder.Append(Class_Description             );
                    builder.Append(", ");
                    builder.Append("ContentType = "              );
                    builder.Append(ContentType                   );
                    builder.Append(", ");
                    builder.Append("SubClass = "                 );
                    builder.Append(SubClass                      );
                    builder.Append(", ");
                    builder.Append("SubClass_Description = "     );
                    builder.Append(SubClass_Description          );
                    builder.Append(", ");
                    builder.Append("Declared = "                 );
                    builder.Append(Declared.ToString()           );
                    builder.Append(", ");
                    builder.Append("Default_Security = "         );
                    builder.Append(Default_Security.ToString()   );
                    builder.Append(", ");
                    builder.Append("Workspace_Id = "             );
                    builder.Append(Workspace_Id                  );
                    builder.Append(", ");
                    builder.Append("Document_Number = "          );
                    builder.Append(Document_Number.ToString()    );
                    builder.Append(", ");
                    builder.Append("Version = "                  );
                    builder.Append(Version.ToString()            );
                    builder.Append(", ");
                    builder.Append("Create_Date = "              );
                    // Dates use the parameterless DateTimeOffset.ToString, so the text depends on
                    // the current culture and includes the offset. Two equal instants at different
                    // offsets therefore print differently.
                    builder.Append(Create_Date.ToString()        );
                    builder.Append(", ");
                    builder.Append("Create_Profile_Date = "      );
                    builder.Append(Create_Profile_Date.ToString());
                    builder.Append(", ");
                    builder.Append("Edit_Date = "                );
                    builder.Append(Edit_Date.ToString()          );
                    builder.Append(", ");
                    builder.Append("Edit_Profile_Date = "        );
                    builder.Append(Edit_Profile_Date.ToString()  );
                    builder.Append(", ");
                    builder.Append("File_Create_Date = "         );
                    builder.Append(File_Create_Date.ToString()   );
                    builder.Append(", ");
                    builder.Append("File_Edit_Date = "           );
                    builder.Append(File_Edit_Date.ToString()     );
                    builder.Append(", ");
                    builder.Append("System_Edit_Date = "         );
                    builder.Append(System_Edit_Date.ToString()   );
                    builder.Append(", ");
                    builder.Append("Is_In_Use = "                );
                    builder.Append(Is_In_Use.ToString()          );
                    builder.Append(", ");
                    builder.Append("Is_In_Use_By = "             );
                    builder.Append(Is_In_Use_By                  );
                    builder.Append(", ");
                    builder.Append("Indexable = "                );
                    builder.Append(Indexable.ToString()          );
                    builder.Append(", ");
                    builder.Append("Is_Checked_Out = "           );
                    builder.Append(Is_Checked_Out.ToString()     );
                    builder.Append(", ");
                    builder.Append("Is_Declared = "              );
                    builder.Append(Is_Declared.ToString()        );
                    builder.Append(", ");
                    builder.Append("Is_External = "              );
                    builder.Append(Is_External.ToString()        );
                    builder.Append(", ");
                    builder.Append("Is_External_As_Normal = "    );
                    builder.Append(Is_External_As_Normal.ToString());
                    builder.Append(", ");
                    builder.Append("Is_Hipaa = "                 );
                    builder.Append(Is_Hipaa.ToString()           );
                    builder.Append(", ");
                    builder.Append("Iwl = "                      );
                    builder.Append(Iwl                           );
                    builder.Append(", ");
                    builder.Append("Last_User = "                );
                    builder.Append(Last_User                     );
                    builder.Append(", ");
                    builder.Append("Operator = "                 );
                    builder.Append(Operator                      );
                    builder.Append(", ");
                    builder.Append("Retain_Days = "              );
                    builder.Append(Retain_Days.ToString()        );
                    builder.Append(", ");
                    builder.Append("Size = "                     );
                    builder.Append(Size.ToString()               );
                    builder.Append(", ");
                    // Each custom value is followed by its description where one exists, from
                    // Custom1 through Custom12.
                    builder.Append("Custom1 = "                  );
                    builder.Append(Custom1                       );
                    builder.Append(", ");
                    builder.Append("Custom1_Description = "      );
                    builder.Append(Custom1_Description           );
                    builder.Append(", ");
                    builder.Append("Custom2 = "                  );
                    builder.Append(Custom2                       );
                    builder.Append(", ");
                    builder.Append("Custom2_Description = "      );
                    builder.Append(Custom2_Description           );
                    builder.Append(", ");
                    builder.Append("Custom3 = "                  );
                    builder.Append(Custom3                       );
                    builder.Append(", ");
                    builder.Append("Custom3_Description = "      );
                    builder.Append(Custom3_Description           );
                    builder.Append(", ");
                    builder.Append("Custom4 = "                  );
                    builder.Append(Custom4                       );
                    builder.Append(", ");
                    builder.Append("Custom4_Description = "      );
                    builder.Append(Custom4_Description           );
                    builder.Append(", ");
                    builder.Append("Custom5 = "                  );
                    builder.Append(Custom5                       );
                    builder.Append(", ");
                    builder.Append("Custom5_Description = "      );
                    builder.Append(Custom5_Description           );
                    builder.Append(", ");
                    builder.Append("Custom6 = "                  );
                    builder.Append(Custom6                       );
                    builder.Append(", ");
                    builder.Append("Custom6_Description = "      );
                    builder.Append(Custom6_Description           );
                    builder.Append(", ");
                    builder.Append("Custom7 = "                  );
                    builder.Append(Custom7                       );
                    builder.Append(", ");
                    builder.Append("Custom7_Description = "      );
                    builder.Append(Custom7_Description           );
                    builder.Append(", ");
                    builder.Append("Custom8 = "                  );
                    builder.Append(Custom8                       );
                    builder.Append(", ");
                    builder.Append("Custom8_Description = "      );
                    builder.Append(Custom8_Description           );
                    builder.Append(", ");
                    builder.Append("Custom9 = "                  );
                    builder.Append(Custom9                       );
                    builder.Append(", ");
                    builder.Append("Custom9_Description = "      );
                    builder.Append(Custom9_Description           );
                    builder.Append(", ");
                    builder.Append("Custom10 = "                 );
                    builder.Append(Custom10                      );
                    builder.Append(", ");
                    builder.Append("Custom10_Description = "     );
                    builder.Append(Custom10_Description          );
                    builder.Append(", ");
                    builder.Append("Custom11 = "                 );
                    builder.Append(Custom11                      );
                    builder.Append(", ");
                    builder.Append("Custom11_Description = "     );
                    builder.Append(Custom11_Description          );
                    builder.Append(", ");
                    builder.Append("Custom12 = "                 );
                    builder.Append(Custom12                      );
                    builder.Append(", ");
                    builder.Append("Custom12_Description = "     );
                    builder.Append(Custom12_Description          );
                    builder.Append(", ");
                    // From Custom13 the entries no longer alternate with descriptions, and
                    // Custom13 to Custom16 print one after another.
                    builder.Append("Custom13 = "                 );
                    builder.Append(Custom13                      );
                    builder.Append(", ");
                    builder.Append("Custom14 = "                 );
                    builder.Append(Custom14                      );
                    builder.Append(", ");
                    builder.Append("Custom15 = "                 );
                    builder.Append(Custom15                      );
                    builder.Append(", ");
                    builder.Append("Custom16 = "                 );
                    builder.Append(Custom16                      );
                    builder.Append(", ");
                    builder.Append("Custom17 = "                 );
                    // Custom17 to Custom28 use Nullable<T>.ToString, which writes an empty string
                    // for null. "Custom17 = " with nothing after it means no value, not zero.
                    builder.Append(Custom17.ToString()           );
                    builder.Append(", ");
                    builder.Append("Custom18 = "                 );
                    builder.Append(Custom18.ToString()           );
                    builder.Append(", ");
                    builder.Append("Custom19 = "                 );
                    builder.Append(Custom19.ToString()           );
                    builder.Append(", ");
                    builder.Append("Custom20 = "                 );
                    builder.Append(Custom20.ToString()           );
                    builder.Append(", ");
                    builder.Append("Custom21 = "                 );
                    builder.Append(Custom21.ToString()           );
                    builder.Append(", ");
                    builder.Append("Custom22 = "                 );
                    builder.Append(Custom22.ToString()           );
                    builder.Append(", ");
                    builder.Append("Custom23 = "                 );
                    builder.Append(Custom23.ToString()           );
                    builder.Append(", ");
                    builder.Append("Custom24 = "                 );
                    builder.Append(Custom24.ToString()           );
                    builder.Append(", ");
                    builder.Append("Custom25 = "                 );
                    builder.Append(Custom25.ToString()           );
                    builder.Append(", ");
                    builder.Append("Custom26 = "                 );
                    builder.Append(Custom26.ToString()           );
                    builder.Append(", ");
                    builder.Append("Custom27 = "                 );
                    builder.Append(Custom27.ToString()           );
                    builder.Append(", ");
                    builder.Append("Custom28 = "                 );
                    builder.Append(Custom28.ToString()           );
                    builder.Append(", ");
                    builder.Append("Custom29 = "                 );
                    // Custom29 and Custom30 resume the order of value, then description.
                    builder.Append(Custom29                      );
                    builder.Append(", ");
                    builder.Append("Custom29_Description = "     );
                    builder.Append(Custom29_Description          );
                    builder.Append(", ");
                    builder.Append("Custom30 = "                 );
                    builder.Append(Custom30                      );
                    builder.Append(", ");
                    builder.Append("Custom30_Description = "     );
                    builder.Append(Custom30_Description          );
                    builder.Append(", ");
                    builder.Append("Has_Subfolders = "           );
                    builder.Append(Has_Subfolders.ToString()     );
                    builder.Append(", ");
                    builder.Append("Project_Custom1 = "          );
                    builder.Append(Project_Custom1               );
                    builder.Append(", ");
                    builder.Append("Project_Custom2 = "          );
                    builder.Append(Project_Custom2               );
                    builder.Append(", ");
                    // The last entry has no trailing separator, so a property added after it must
                    // write the ", " before its own label.
                    builder.Append("Project_Custom3 = "          );
                    builder.Append(Project_Custom3               );

            // This record always writes its own members, which is why ToString adds the space
            // before the closing brace.
            return true;
        }

        /// <summary>
        /// Folds the base hash and the hash of every property, in the same order as Equals, so any
        /// two records that Equals accepts get the same hash. Each step multiplies the running
        /// value by -1521134295 and adds the next property's hash.
        /// </summary>
        public override int GetHashCode ( )
        {
            // unchecked lets the multiplications wrap around in 32-bit arithmetic instead of
            // throwing OverflowException when the project compiles with overflow checking on.
            unchecked
            {
                // Starting from the base hash keeps the JsonRecord<string> state part of the
                // result.
                var hash = base.GetHashCode();
                // Worked step: with a base hash of 5 and a null Database, which
                // EqualityComparer<string>.Default hashes to 0, the sum is 5 × -1521134295 =
                // -7605671475. That wraps to 984263117 in 32 bits, and adding 0 leaves 984263117.
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Database);
                // WsType and Default_Security hash through their own types' GetHashCode. Those
                // types must keep Equals and GetHashCode in agreement for this sum to stay
                // consistent with Equals.
                hash = hash * -1521134295 + EqualityComparer<WsType>.Default.GetHashCode(WsType);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Extension);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Type);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(SubType);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Comment);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Owner);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Owner_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Author);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Author_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Class);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Class_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ContentType);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(SubClass);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(SubClass_Description);
                // bool and long fields hash through their own GetHashCode, so false and 0 both add
                // 0 to the running sum.
                hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Declared);
                hash = hash * -1521134295 + EqualityComparer<DefaultSecurity>.Default.GetHashCode(Default_Security);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Workspace_Id);
                hash = hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode(Document_Number);
                hash = hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode(Version);
                // DateTimeOffset hashes its UTC instant, matching how it compares, so the same
                // moment written with different offsets gives the same hash.
                hash = hash * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(Create_Date);
                hash = hash * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(Create_Profile_Date);
                hash = hash * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(Edit_Date);
                hash = hash * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(Edit_Profile_Date);
                hash = hash * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(File_Create_Date);
                hash = hash * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(File_Edit_Date);
                hash = hash * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(System_Edit_Date);
                hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Is_In_Use);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Is_In_Use_By);
                hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Indexable);
                hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Is_Checked_Out);
                hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Is_Declared);
                hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Is_External);
                hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Is_External_As_Normal);
                hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Is_Hipaa);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Iwl);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Last_User);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Operator);
                hash = hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode(Retain_Days);
                hash = hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode(Size);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom1);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom1_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom2);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom2_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom3);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom3_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom4);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom4_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom5);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom5_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom6);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom6_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom7);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom7_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom8);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom8_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom9);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom9_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom10);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom10_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom11);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom11_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom12);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom12_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom13);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom14);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom15);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom16);
                // A null nullable hashes to 0, so an unset Custom17 and one holding 0.0, whose
                // hash is also 0, add the same amount at this step.
                hash = hash * -1521134295 + EqualityComparer<double?>.Default.GetHashCode(Custom17);
                hash = hash * -1521134295 + EqualityComparer<double?>.Default.GetHashCode(Custom18);
                hash = hash * -1521134295 + EqualityComparer<double?>.Default.GetHashCode(Custom19);
                hash = hash * -1521134295 + EqualityComparer<double?>.Default.GetHashCode(Custom20);
                hash = hash * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Custom21);
                hash = hash * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Custom22);
                hash = hash * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Custom23);
                hash = hash * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Custom24);
                hash = hash * -1521134295 + EqualityComparer<bool?>.Default.GetHashCode(Custom25);
                hash = hash * -1521134295 + EqualityComparer<bool?>.Default.GetHashCode(Custom26);
                hash = hash * -1521134295 + EqualityComparer<bool?>.Default.GetHashCode(Custom27);
                hash = hash * -1521134295 + EqualityComparer<bool?>.Default.GetHashCode(Custom28);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom29);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom29_Description);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom30);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom30_Description);
                hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Has_Subfolders);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Project_Custom1);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Project_Custom2);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Project_Custom3);
                // Different records can still share a hash value, so Equals, not this number,
                // decides whether two profiles match.
                return hash;
            }
        }

        /// <summary>
        /// Returns true at once for the same instance, skipping the member walk. Otherwise the base
        /// part must agree, then each property is compared in declaration order, stopping at the
        /// first difference. The cast to JsonRecord&lt;string&gt;? selects the base's typed Equals.
        /// Strings compare ordinally, so "Doc" and "doc" differ and null differs from an empty
        /// string. The method is virtual so a derived record can extend the comparison.
        /// </summary>
        public virtual bool Equals ( ProfileSummaryJson? other )
        => 
        ((object) this) == other
        ||
        (base.Equals((JsonRecord<string>?) other)
          && EqualityComparer<string>.Default.Equals(Database, other.Database)
          && EqualityComparer<WsType>.Default.Equals(WsType, other.WsType)
          && EqualityComparer<string>.Default.Equals(Name, other.Name)
          && EqualityComparer<string>.Default.Equals(Extension, other.Extension)
          && EqualityComparer<string>.Default.Equals(Description, other.Description)
          && EqualityComparer<string>.Default.Equals(Type, other.Type)
          && EqualityComparer<string>.Default.Equals(SubType, other.SubType)
          && EqualityComparer<string>.Default.Equals(Comment, other.Comment)
          && EqualityComparer<string>.Default.Equals(Owner, other.Owner)
          && EqualityComparer<string>.Default.Equals(Owner_Description, other.Owner_Description)
          && EqualityComparer<string>.Default.Equals(Author, other.Author)
          && EqualityComparer<string>.Default.Equals(Author_Description, other.Author_Description)
          && EqualityComparer<string>.Default.Equals(Class, other.Class)
          && EqualityComparer<string>.Default.Equals(Class_Description, other.Class_Description)
          && EqualityComparer<string>.Default.Equals(ContentType, other.ContentType)
          && EqualityComparer<string>.Default.Equals(SubClass, other.SubClass)
          && EqualityComparer<string>.Default.Equals(SubClass_Description, other.SubClass_Description)
          && EqualityComparer<bool>.Default.Equals(Declared, other.Declared)
          && EqualityComparer<DefaultSecurity>.Default.Equals(Default_Security, other.Default_Security)
          && EqualityComparer<string>.Default.Equals(Workspace_Id, other.Workspace_Id)
          && EqualityComparer<long>.Default.Equals(Document_Number, other.Document_Number)
          && EqualityComparer<long>.Default.Equals(Version, other.Version)
          && EqualityComparer<DateTimeOffset>.Default.Equals(Create_Date, other.Create_Date)
          && EqualityComparer<DateTimeOffset>.Default.Equals(Create_Profile_Date, other.Create_Profile_Date)
          && EqualityComparer<DateTimeOffset>.Default.Equals(Edit_Date, other.Edit_Date)
          && EqualityComparer<DateTimeOffset>.Default.Equals(Edit_Profile_Date, other.Edit_Profile_Date)
          && EqualityComparer<DateTimeOffset>.Default.Equals(File_Create_Date, other.File_Create_Date)
          && EqualityComparer<DateTimeOffset>.Default.Equals(File_Edit_Date, other.File_Edit_Date)
          && EqualityComparer<DateTimeOffset>.Default.Equals(System_Edit_Date, other.System_Edit_Date)
          && EqualityComparer<bool>.Default.Equals(Is_In_Use, other.Is_In_Use)
          && EqualityComparer<string>.Default.Equals(Is_In_Use_By, other.Is_In_Use_By)
          && EqualityComparer<bool>.Default.Equals(Indexable, other.Indexable)
          && EqualityComparer<bool>.Default.Equals(Is_Checked_Out, other.Is_Checked_Out)
          && EqualityComparer<bool>.Default.Equals(Is_Declared, other.Is_Declared)
          && EqualityComparer<bool>.Default.Equals(Is_External, other.Is_External)
          && EqualityComparer<bool>.Default.Equals(Is_External_As_Normal, other.Is_External_As_Normal)
          && EqualityComparer<bool>.Default.Equals(Is_Hipaa, other.Is_Hipaa)
          && EqualityComparer<string>.Default.Equals(Iwl, other.Iwl)
          && EqualityComparer<string>.Default.Equals(Last_User, other.Last_User)
          && EqualityComparer<string>.Default.Equals(Operator, other.Operator)
          && EqualityComparer<long>.Default.Equals(Retain_Days, other.Retain_Days)
          && EqualityComparer<long>.Default.Equals(Size, other.Size)
          && EqualityComparer<string>.Default.Equals(Custom1, other.Custom1)
          && EqualityComparer<string>.Default.Equals(Custom1_Description, other.Custom1_Description)
          && EqualityComparer<string>.Default.Equals(Custom2, other.Custom2)
          && EqualityComparer<string>.Default.Equals(Custom2_Description, other.Custom2_Description)
          && EqualityComparer<string>.Default.Equals(Custom3, other.Custom3)
          && EqualityComparer<string>.Default.Equals(Custom3_Description, other.Custom3_Description)
          && EqualityComparer<string>.Default.Equals(Custom4, other.Custom4)
          && EqualityComparer<string>.Default.Equals(Custom4_Description, other.Custom4_Description)
          && EqualityComparer<string>.Default.Equals(Custom5, other.Custom5)
          && EqualityComparer<string>.Default.Equals(Custom5_Description, other.Custom5_Description)
          && EqualityComparer<string>.Default.Equals(Custom6, other.Custom6)
          && EqualityComparer<string>.Default.Equals(Custom6_Description, other.Custom6_Description)
          && EqualityComparer<string>.Default.Equals(Custom7, other.Custom7)
          && EqualityComparer<string>.Default.Equals(Custom7_Description, other.Custom7_Description)
          && EqualityComparer<string>.Default.Equals(Custom8, other.Custom8)
          && EqualityComparer<string>.Default.Equals(Custom8_Description, other.Custom8_Description)
          && EqualityComparer<string>.Default.Equals(Custom9, other.Custom9)
          && EqualityComparer<string>.Default.Equals(Custom9_Description, other.Custom9_Description)
          && EqualityComparer<string>.Default.Equals(Custom10, other.Custom10)
          && EqualityComparer<string>.Default.Equals(Custom10_Description, other.Custom10_Description)
          && EqualityComparer<string>.Default.Equals(Custom11, other.Custom11)
          && EqualityComparer<string>.Default.Equals(Custom11_Description, other.Custom11_Description)
          && EqualityComparer<string>.Default.Equals(Custom12, other.Custom12)
          && EqualityComparer<string>.Default.Equals(Custom12_Description, other.Custom12_Description)
          && EqualityComparer<string>.Default.Equals(Custom13, other.Custom13)
          && EqualityComparer<string>.Default.Equals(Custom14, other.Custom14)
          && EqualityComparer<string>.Default.Equals(Custom15, other.Custom15)
          && EqualityComparer<string>.Default.Equals(Custom16, other.Custom16)
          && EqualityComparer<double?>.Default.Equals(Custom17, other.Custom17)
          && EqualityComparer<double?>.Default.Equals(Custom18, other.Custom18)
          && EqualityComparer<double?>.Default.Equals(Custom19, other.Custom19)
          && EqualityComparer<double?>.Default.Equals(Custom20, other.Custom20)
          && EqualityComparer<DateTimeOffset?>.Default.Equals(Custom21, other.Custom21)
          && EqualityComparer<DateTimeOffset?>.Default.Equals(Custom22, other.Custom22)
          && EqualityComparer<DateTimeOffset?>.Default.Equals(Custom23, other.Custom23)
          && EqualityComparer<DateTimeOffset?>.Default.Equals(Custom24, other.Custom24)
          && EqualityComparer<bool?>.Default.Equals(Custom25, other.Custom25)
          && EqualityComparer<bool?>.Default.Equals(Custom26, other.Custom26)
          && EqualityComparer<bool?>.Default.Equals(Custom27, other.Custom27)
          && EqualityComparer<bool?>.Default.Equals(Custom28, other.Custom28)
          && EqualityComparer<string>.Default.Equals(Custom29, other.Custom29)
          && EqualityComparer<string>.Default.Equals(Custom29_Description, other.Custom29_Description)
          && EqualityComparer<string>.Default.Equals(Custom30, other.Custom30)
          && EqualityComparer<string>.Default.Equals(Custom30_Description, other.Custom30_Description)
          && EqualityComparer<bool>.Default.Equals(Has_Subfolders, other.Has_Subfolders)
          && EqualityComparer<string>.Default.Equals(Project_Custom1, other.Project_Custom1)
          && EqualityComparer<string>.Default.Equals(Project_Custom2, other.Project_Custom2)
          && EqualityComparer<string>.Default.Equals(Project_Custom3, other.Project_Custom3)
        );

        /// <summary>
        /// Copy constructor used by with-expressions and record cloning. The base copies its own
        /// state first, then each property here is assigned from the original. A property left out
        /// of this list would come back as its default in every copy, before any values given in
        /// the with-expression are applied.
        /// </summary>
        protected ProfileSummaryJson ( ProfileSummaryJson original )
        : base(original)
        {
            // A constructor may assign init-only properties, which is what makes these assignments
            // legal.
            Database = original.Database;
            WsType = original.WsType;
            Name = original.Name;
            Extension = original.Extension;
            Description = original.Description;
            Type = original.Type;
            SubType = original.SubType;
            Comment = original.Comment;
            Owner = original.Owner;
            Owner_Description = original.Owner_Description;
            Author = original.Author;
            Author_Description = original.Author_Description;
            Class = original.Class;
            Class_Description = original.Class_Description;
            ContentType = original.ContentType;
            SubClass = original.SubClass;
            SubClass_Description = original.SubClass_Description;
            Declared = original.Declared;
            Default_Security = original.Default_Security;
            Workspace_Id = original.Workspace_Id;
            Document_Number = original.Document_Number;
            Version = original.Version;
            Create_Date = original.Create_Date;
            Create_Profile_Date = original.Create_Profile_Date;
            Edit_Date = original.Edit_Date;
            Edit_Profile_Date = original.Edit_Profile_Date;
            File_Create_Date = original.File_Create_Date;
            File_Edit_Date = original.File_Edit_Date;
            System_Edit_Date = original.System_Edit_Date;
            Is_In_Use = original.Is_In_Use;
            Is_In_Use_By = original.Is_In_Use_By;
            Indexable = original.Indexable;
            Is_Checked_Out = original.Is_Checked_Out;
            Is_Declared = original.Is_Declared;
            Is_External = original.Is_External;
            Is_External_As_Normal = original.Is_External_As_Normal;
            Is_Hipaa = original.Is_Hipaa;
            Iwl = original.Iwl;
            Last_User = original.Last_User;
            Operator = original.Operator;
            Retain_Days = original.Retain_Days;
            Size = original.Size;
            Custom1 = original.Custom1;
            Custom1_Description = original.Custom1_Description;
            Custom2 = original.Custom2;
            Custom2_Description = original.Custom2_Description;
            Custom3 = original.Custom3;
            Custom3_Description = original.Custom3_Description;
            Custom4 = original.Custom4;
            Custom4_Description = original.Custom4_Description;
            Custom5 = original.Custom5;
            Custom5_Description = original.Custom5_Description;
            Custom6 = original.Custom6;
            Custom6_Description = original.Custom6_Description;
            Custom7 = original.Custom7;
            Custom7_Description = original.Custom7_Description;
            Custom8 = original.Custom8;
            Custom8_Description = original.Custom8_Description;
            Custom9 = original.Custom9;
            Custom9_Description = original.Custom9_Description;
            Custom10 = original.Custom10;
            Custom10_Description = original.Custom10_Description;
            Custom11 = original.Custom11;
            Custom11_Description = original.Custom11_Description;
            Custom12 = original.Custom12;
            Custom12_Description = original.Custom12_Description;
            Custom13 = original.Custom13;
            Custom14 = original.Custom14;
            Custom15 = original.Custom15;
            Custom16 = original.Custom16;
            // The nullable custom values are assigned as they are, so a null stays null rather
            // than becoming a default number, date or flag.
            Custom17 = original.Custom17;
            Custom18 = original.Custom18;
            Custom19 = original.Custom19;
            Custom20 = original.Custom20;
            Custom21 = original.Custom21;
            Custom22 = original.Custom22;
            Custom23 = original.Custom23;
            Custom24 = original.Custom24;
            Custom25 = original.Custom25;
            Custom26 = original.Custom26;
            Custom27 = original.Custom27;
            Custom28 = original.Custom28;
            Custom29 = original.Custom29;
            Custom29_Description = original.Custom29_Description;
            Custom30 = original.Custom30;
            Custom30_Description = original.Custom30_Description;
            Has_Subfolders = original.Has_Subfolders;
            Project_Custom1 = original.Project_Custom1;
            Project_Custom2 = original.Project_Custom2;
            // Project_Custom3 is the last property copied, and this list must stay in step with
            // the declarations above.
            Project_Custom3 = original.Project_Custom3;
        }

        /// <summary>
        /// Declaring the copy constructor removes the implicit parameterless one, so this
        /// constructor restores it. Object initializers such as new ProfileSummaryJson { Name = ...
        /// } need it, and so does default deserialization with System.Text.Json unless another
        /// constructor is marked for it. Every property starts at its default value.
        /// </summary>
        public ProfileSummaryJson ( )
        {
        }
    }
}
