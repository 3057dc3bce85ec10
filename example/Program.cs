/*
 * Reads the one LDT file named as the only argument as Latin-1 text and turns it into a
 * JSONContent report through LDTToJSON_main. It then writes that report to standard output three
 * times: as JSON, as LDT 3 through JSONToLDT_main, and as HL7 through JSONToHL7_main. Each step
 * takes its scheme from a JSON file that Scheme reads from the program's base directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using BOXBasics.JSONContent;
using BOXRemodeler.Conversions;
using BOXRemodeler.Conversions.JSONToConversion;
using BOXRemodeler.Conversions.JSONToHL7;
using Newtonsoft.Json;
using static BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums;

namespace BOXExample
{
    /// <summary>
    /// Reads the LDT file named on the command line into a JSON report and prints it as JSON,
    /// LDT 3 and HL7, by the scheme files that ship beside this program.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The path is resolved against AppContext.BaseDirectory rather than the working directory,
        /// so the program finds its schemes wherever it is started; a missing file throws.
        /// </summary>
        private static T Scheme<T>(string fileName)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, fileName)));
        }

        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example <file.ldt>");
                // Exit code 2 marks a usage error, and 0 at the end marks that all three outputs
                // were written.
                return 2;
            }
            string ldt = File.ReadAllText(args[0], Encoding.Latin1);

            JSONContent report = new LDTToJSON_main("EXAMPLE", Scheme<List<GWClient_LDTLinkScheme>>("ldtlinkscheme.json"), null).getJSONContent("", ldt, "", true, false);
            string json = "";
            report.getJSON(ref json, "1");
            Console.WriteLine("== JSON" + Environment.NewLine + json);

            Console.WriteLine("== LDT 3" + Environment.NewLine + new JSONToLDT_main("BOX example", "1.0").getLDTFromJSON(report, conversionType.LDT3, Scheme<ConversionLDT_fulldata>("ldt3scheme.json"), null, out _));

            string hl7 = new JSONToHL7_main().getHL7FromJSON(report, conversionType.JSON_To_HL7_Standard, Scheme<ConversionHL7_fulldata>("hl7scheme.json"), null, out _);
            // HL7 segments end in a bare carriage return, which a console would overprint, so each
            // one is shown as a newline for display only.
            Console.WriteLine("== HL7" + Environment.NewLine + hl7.Replace("\r", Environment.NewLine));
            return 0;
        }
    }
}
