/*
 * Extracts plain text from a fixed-layout document, returning an empty string for a null document
 * or any export failure.
 */
using Telerik.Documents.Fixed.Model;
using Telerik.Documents.Fixed.FormatProviders.Text;
using System;

namespace Framework.Documents.Formats;

public static class SavingExtensions
{
    public static string ConvertToText(this RadFixedDocument This, string LinesSeparator = "\r\n", string PagesSeparator = "----------- Page{0} ------------")
    {
        string result = "";
        try
        {
            if (This != null)
            {
                // Both separators are passed through unchanged to the provider settings.
                TextFormatProviderSettings settings = new TextFormatProviderSettings(LinesSeparator, PagesSeparator);
                result = new TextFormatProvider().Export(This, settings, null);
            }
        }
        catch (Exception e)
        {
            e.Ignore();
        }

        return result;
    }
}
