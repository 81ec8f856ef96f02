/*
 * Holds mail merge settings as plain settable properties with no checks or defaults, so every flag
 * starts false and the data sources and converter start null.
 */
using System.Collections.Generic;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Framework.Document
{
    public class TsDocumentMailMergeOptions
    {
        public bool MailMergeChildConverter { get; set; }

        public IEnumerable<object> RegionMailMergeDataSources { get; set; }

        public IConverter FieldConverter { get; set; }

        public bool RemoveUnusedRegions { get; set; }

        public bool RemoveContainingFields { get; set; }

        public bool RemoveEmptyParagraphs { get; set; }

        public bool RemoveStaticFields { get; set; }

        public bool RemoveUnusedFields { get; set; }
    }
}
