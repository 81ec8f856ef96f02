/*
 * Builds a file-dialog filter from exporters: each becomes a "Description (*.ext)|*.ext" pair,
 * such as "XML (*.xml)|*.xml", and the pairs are joined with "|".
 */
using System;
using System.Collections.Generic;

using System.Linq;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Framework.Document
{
    public static class TsDocumentExporterExtensions
    {
        public static string ToFileFilter(this IEnumerable<ITsDocumentExporter> exporters)
        {
            return exporters.JoinToString("|", e => string.Format("{0} (*.{1})|*.{1}", e.Description, e.FileExtension), JoinToStringOptions.All);
        }
    }
}
