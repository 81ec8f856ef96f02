/*
 * Tests ts_DataFilter, which collects IN-lists of values per data class and column and builds one
 * SQL condition per data class.
 */
using Jalbeno.Framework.Tools;
using Xunit;

namespace Jalbeno.Framework.Tests
{
    public class DataFilterTests
    {
        private static ts_DataFilter CreateFilter()
        {
            // Person gets two columns and Firma one, which makes two data classes.
            var filter = new ts_DataFilter("Suche");
            filter.AddFilterValues("Person", "Id", "1,2");
            filter.AddFilterValues("Person", "Ort", "'Bonn'");
            filter.AddFilterValues("Firma", "Id", "7");
            return filter;
        }

        [Fact]
        public void BuildSQLStatements_OneStatementPerDataClass()
        {
            var sql = CreateFilter().BuildSQLStatements();

            Assert.Equal(2, sql.Count);
            // Columns are joined with AND in insertion order, each as (column IN (values)), and
            // the whole condition is wrapped in one more pair of parentheses.
            Assert.Equal("((Id IN (1,2)) AND (Ort IN ('Bonn')))", sql["Person"]);
            Assert.Equal("((Id IN (7)))", sql["Firma"]);
        }

        [Fact]
        public void AddFilterValues_SameColumnReplacesInPlace()
        {
            var filter = CreateFilter();
            // Adding to an existing column replaces its values and keeps its place before Ort.
            filter.AddFilterValues("Person", "Id", "3");

            Assert.Equal("((Id IN (3)) AND (Ort IN ('Bonn')))", filter.BuildSQLStatements()["Person"]);
        }

        [Theory]
        [InlineData("", "Id", "1")]
        [InlineData("Person", "", "1")]
        [InlineData("Person", "Id", "")]
        public void AddFilterValues_EmptyPartIsIgnored(string dataClass, string column, string values)
        {
            var filter = new ts_DataFilter("Suche");
            filter.AddFilterValues(dataClass, column, values);

            // An empty data class, column or value list adds nothing, so Count stays 0.
            Assert.Equal(0, filter.Count);
        }

        [Fact]
        public void RemoveFilterValue_DropsDataClassWithoutValues()
        {
            var filter = CreateFilter();
            filter.RemoveFilterValue("Person", "Id");
            // Removing an unknown column is ignored without error.
            filter.RemoveFilterValue("Person", "Unbekannt");
            Assert.Equal("((Ort IN ('Bonn')))", filter.BuildSQLStatements()["Person"]);

            filter.RemoveFilterValue("Firma", "Id");
            // Firma loses its only column and so drops out of the data classes.
            Assert.Equal(new[] { "Person" }, filter.GetDataClasses());
        }
    }
}
