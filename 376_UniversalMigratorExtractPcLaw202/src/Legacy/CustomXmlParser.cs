/*
 * Reads custom field group definitions from XML files and turns them into CustomFieldGroupXml
 * objects, each holding its parsed CustomFieldDefinitionXml entries. FromPath lazily walks a
 * directory and hands each XML file to FromFile. FromFile loads one document, reads the group's
 * child values and passes every Field element to ParseCustomFieldDefinition. That method reads
 * each field's values and maps its type text to a CustomFieldDefinitionType through a
 * case-insensitive table.
 */
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Immutable;
using System.Collections.Generic;
using System;
using System.Linq;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy
{
    public static class CustomXmlParser {
        /// <summary>
        /// Lazy iterator: the directory check and file listing run only when the caller starts
        /// enumerating. Each file is parsed when it is reached, so an XmlException from a bad file
        /// ends the enumeration at that file.
        /// </summary>
        public static IEnumerable<CustomFieldGroupXml> FromPath(
            string FullPath
        ) {
            // A blank or missing directory yields an empty sequence rather than throwing.
            if ( FullPath.IsNotBlank() && Directory.Exists( FullPath ) ) {
                // Lists only the top-level directory, with no recursion into subfolders.
                var FilesToProcess = Directory.GetFiles( FullPath, "*.xml" );

                foreach(var FilePath in FilesToProcess) {

                    var ProcessedFile = FromFile( FilePath );
                    yield return ProcessedFile;
                }

            }
        }
        public static CustomFieldGroupXml FromFile(
            string FullPath
        ) {

            // XmlDocument.Load throws on malformed XML or an unreadable file, and this method does
            // not catch it.
            var FileDocument = new XmlDocument();
            FileDocument.Load( FullPath );

            // The relative path is evaluated from the document node, so it matches only when
            // CustomFieldGroup is the root element. Otherwise every value below comes out null
            // through the null-conditional chain.
            var CustomFieldGroupElement = FileDocument.SelectSingleNode( "CustomFieldGroup" );

            var Id = CustomFieldGroupElement?.SelectSingleNode( "Id" )?.InnerText;
            var Version = CustomFieldGroupElement?.SelectSingleNode( "Version" )?.InnerText;
            var Subject = CustomFieldGroupElement?.SelectSingleNode( "Subject" )?.InnerText;
            var Description = CustomFieldGroupElement?.SelectSingleNode( "Description" )?.InnerText;
            // OfType drops any non-element nodes from the selection, which leaves only Field
            // elements.
            var FieldElements = CustomFieldGroupElement?.SelectNodes( "Field" )?.OfType<XmlElement>();

            // ToImmutableArray forces the lazy iterator, so all fields are parsed here, inside
            // FromFile, rather than later by the caller.
            var Fields = ParseCustomFieldDefinition( FieldElements.EmptyIfNull().ToList() ).ToImmutableArray();

            var CustomFieldGroupInformation = new CustomFieldGroupXml {
                Id = Id.Parse().AsLong().GetValue( 0 ),
                Version = Version.Parse().AsLong().GetValue( 0 ),
                Subject = Subject.Coalesce(),
                Description = Description.Coalesce(),
                Fields = Fields
            };
            return CustomFieldGroupInformation;
        }

        private static IEnumerable<CustomFieldDefinitionXml> ParseCustomFieldDefinition(
            List<XmlElement> Input
        ) {
            // Yields one definition per Field element, in document order.
            foreach(var CustomFieldGroupElement in Input) {
                var CustomFieldDefinitionXmlElement = ParseCustomFieldDefinition( CustomFieldGroupElement );
                yield return CustomFieldDefinitionXmlElement;
            }
        }
        /// <summary>
        /// Reads each value from a direct child element of the Field element. A missing child
        /// leaves its value null before the Parse and Coalesce calls.
        /// </summary>
        private static CustomFieldDefinitionXml ParseCustomFieldDefinition(
            XmlElement Input
        ) {

            var Id = Input?.SelectSingleNode( "Id" )?.InnerText;
            var DisplayOrder = Input?.SelectSingleNode( "DisplayOrder" )?.InnerText;
            var Subject = Input?.SelectSingleNode( "Subject" )?.InnerText;
            var Description = Input?.SelectSingleNode( "Description" )?.InnerText;
            var Type = Input?.SelectSingleNode( "Type" )?.InnerText;
            var Length = Input?.SelectSingleNode( "Length" )?.InnerText;

            var Output = new CustomFieldDefinitionXml {
                Id = Id.Parse().AsLong().GetValue( 0 ),
                DisplayOrder = DisplayOrder.Parse().AsLong().GetValue( 0 ),
                Length = Length.Parse().AsLong().GetValue( 0 ),
                Subject = Subject.Coalesce(),
                Description = Description.Coalesce(),
                Type = ParseCustomFieldDefinitionType(Type.Coalesce())
            };

            return Output;
        }

        /// <summary>
        /// Maps the raw type text to the enum. Example: "Yorn" becomes "YORN" and maps to Boolean.
        /// </summary>
        private static CustomFieldDefinitionType ParseCustomFieldDefinitionType(
            string Input
        ) {
            // The upper-casing makes the match case-insensitive. This method does no trimming, so
            // " TEXT" falls through to Unknown.
            var Processing = Input.ToUpperInvariant();

            // Each arm compares against a distinct literal, so the order of arms does not change
            // the result. Some literals map to members with different names, such as MATTER_SEARCH
            // to Bill_Matter and TIMEKEEPER_GROUP to PracticeArea.
            var Output = Processing switch {
                _ when Processing is "AMOUNT" => CustomFieldDefinitionType.Amount,
                _ when Processing is "BILLING_FREQUENCY" => CustomFieldDefinitionType.BillingFrequency,
                _ when Processing is "CHOICE" => CustomFieldDefinitionType.Choice,
                _ when Processing is "CLIENT" => CustomFieldDefinitionType.Client,
                _ when Processing is "CLIENT_MAJOR" => CustomFieldDefinitionType.Client_Major,
                _ when Processing is "CLIENT_ALL" => CustomFieldDefinitionType.Client_All,
                _ when Processing is "CONTACT" => CustomFieldDefinitionType.Contact,
                _ when Processing is "CONTACT_LIST" => CustomFieldDefinitionType.Contact_List,
                _ when Processing is "DATE" => CustomFieldDefinitionType.Date,
                _ when Processing is "DEPARTMENT" => CustomFieldDefinitionType.Department,
                _ when Processing is "EXPLANATION" => CustomFieldDefinitionType.Explanation,
                _ when Processing is "EXPLANATION_CODE" => CustomFieldDefinitionType.ExplanationCode,
                _ when Processing is "FROM_AR_GRACE" => CustomFieldDefinitionType.FromArGrace,
                _ when Processing is "GENERALLEDGER_ACCOUNT_LIST" => CustomFieldDefinitionType.Account_GeneralLedger,
                _ when Processing is "GENERALTRUST_ACCOUNT_LIST" => CustomFieldDefinitionType.Account_GeneralTrust,
                _ when Processing is "LAWYER" => CustomFieldDefinitionType.Lawyer,
                _ when Processing is "LAWYER_ALL" => CustomFieldDefinitionType.Lawyer_All,
                _ when Processing is "LAWYER_NAME" => CustomFieldDefinitionType.Lawyer_Name,
                _ when Processing is "MATTER" => CustomFieldDefinitionType.Matter,
                _ when Processing is "MATTER_ALL" => CustomFieldDefinitionType.Matter_All,
                _ when Processing is "MATTER_SEARCH" => CustomFieldDefinitionType.Bill_Matter,
                _ when Processing is "PERCENT" => CustomFieldDefinitionType.Percent,
                _ when Processing is "PREFIX" => CustomFieldDefinitionType.Prefix,
                _ when Processing is "QUOTED_TYPE_M~B" => CustomFieldDefinitionType.QuotedType_Mb,
                _ when Processing is "RADIO" => CustomFieldDefinitionType.Radio,
                _ when Processing is "RATE" => CustomFieldDefinitionType.Rate,
                _ when Processing is "REFERRALSOURCE_NAME" => CustomFieldDefinitionType.ReferralSource,
                _ when Processing is "TASK_CODE" => CustomFieldDefinitionType.TaskCode,
                _ when Processing is "TAX_CATEGORY" => CustomFieldDefinitionType.TaxCategory,
                _ when Processing is "TEMPLATE_CLIENT_EMAIL" => CustomFieldDefinitionType.Template_Email,
                _ when Processing is "TEMPLATE_CLIENT_PASTDUE" => CustomFieldDefinitionType.Template_PastDue,
                _ when Processing is "TEXT" => CustomFieldDefinitionType.Text,
                _ when Processing is "TIMEKEEPER_GROUP" => CustomFieldDefinitionType.PracticeArea,
                _ when Processing is "USERNAME" => CustomFieldDefinitionType.UserName,
                _ when Processing is "VALUE" => CustomFieldDefinitionType.Value,
                _ when Processing is "VENDOR" => CustomFieldDefinitionType.Vendor,
                _ when Processing is "VENDOR_ALL" => CustomFieldDefinitionType.Vendor_All,
                _ when Processing is "YORN" => CustomFieldDefinitionType.Boolean,
                _ => CustomFieldDefinitionType.Unknown
            };

            // Any text not listed above comes back as Unknown, with no exception.
            return Output;
        }
    }
}
