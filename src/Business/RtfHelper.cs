/*
 * Converts RTF text to plain text with the Itenso RTF library. ParseRtf builds a group tree, then
 * ConvertToText interprets that tree into a text converter with hidden text left out. Each step
 * logs any exception and returns null, so ToText returns null instead of throwing on bad input.
 */
using Itenso.Rtf;
using Itenso.Rtf.Converter.Text;
using Itenso.Rtf.Parser;
using Itenso.Rtf.Support;
using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class RtfHelper
    {
        public static string ToText(string rtf)
        {
            // A failed parse returns null, which is passed on to ConvertToText. Any exception
            // raised there is caught, logged and gives null.
            var rtfStructure = ParseRtf(rtf);
            return ConvertToText(rtfStructure);
        }

        private static string ConvertToText(IRtfGroup rtfStructure)
        {
            try
            {
                var converter = new RtfTextConverter(new RtfTextConvertSettings()
                                                         {
                                                             IsShowHiddenText = false,
                                                         });

                RtfInterpreterTool.Interpret(rtfStructure, converter);
                return converter.PlainText;
            }
            catch (Exception ex)
            {
                Managers.LogManager.LogDebugError(ex);
                return null;
            }
        }

        private static IRtfGroup ParseRtf(string rtf)
        {
            try
            {
                RtfParserListenerStructureBuilder rtfStructureBuilder = new RtfParserListenerStructureBuilder();

                RtfParser rtfParser = new RtfParser(rtfStructureBuilder);
                // Text after the root group's closing brace is ignored instead of stopping the
                // parse.
                rtfParser.IgnoreContentAfterRootGroup = true;

                RtfSource rtfSource = new RtfSource(rtf);
                rtfParser.Parse(rtfSource);

                return rtfStructureBuilder.StructureRoot;
            }
            catch (Exception ex)
            {
                Managers.LogManager.LogDebugError(ex);
                return null;
            }
        }
    }
}
