/*
 * Sets the thread culture to German, builds a two-by-two table document, writes it as XML to
 * standard output, then prints a December date period and a count for each weekday.
 */
using System;
using System.Globalization;
using System.Threading;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Tools;

namespace Example
{
    /// <summary>
    /// Builds a small table document and writes its XML, then prints a date period with its text
    /// and weekday counts.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            // Both cultures are set before any output, so the weekday names at the end come out in
            // German.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");

            var doc = new TsDocument();
            var table = new TableElement(doc, 2, 2);
            table.Rows[0].Cells[0].Text = "Artikel";
            table.Rows[0].Cells[1].Text = "Menge";
            table.Rows[1].Cells[0].Text = "Schrauben";
            table.Rows[1].Cells[1].Text = "12";
            doc.Elements.Add(table);

            using (var output = Console.OpenStandardOutput())
            {
                new TsDocumentToXmlExporter().Save(doc, output);
            }
            // Ends the line after the XML, so the period text starts on its own line.
            Console.WriteLine();

            var period = new DatePeriod(new Date(2026, 12, 1), new Date(2026, 12, 31));
            Console.WriteLine("{0}: {1} Tage, {2} Wochen", period, period.TotalDays, period.TotalWeeks);
            foreach (var weekday in period.GetWeekdays())
            {
                Console.WriteLine("{0}: {1}", CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(weekday.Key), weekday.Value);
            }
        }
    }
}
