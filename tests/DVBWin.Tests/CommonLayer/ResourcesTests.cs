/*
 * Uses reflection to check that every static string property of three resource classes gives
 * non-empty text. It also checks that every property declared on Settings2 reads a non-null value
 * from its Default instance, and that DefaultCellValue is negative infinity.
 */
using System;
using System.Linq;
using System.Reflection;
using Xunit;
using CommonLayer.Database.ResultExport.Resources;

namespace DVBWin.Tests.CommonLayer
{
    public class ResourcesTests
    {
        [Theory]
        [InlineData("CommonLayer.Database.ResultExport.Resources.StringResources")]
        [InlineData("CommonLayer.Database.ResultExport.Resources.ReportResource")]
        [InlineData("CommonLayer.Database.ResultExport.Resources.StringResources_BATForm")]
        public void Every_text_a_resource_class_offers_is_embedded(string className)
        {
            // Passing true makes a misspelt class name throw and fail the test, instead of giving
            // null.
            Type type = typeof(StringResources).Assembly.GetType(className, true);
            // Non-public static properties are included along with public ones, so every string
            // accessor of the class is read.
            var missing = type.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                              .Where(p => p.PropertyType == typeof(string))
                              .Where(p => string.IsNullOrEmpty((string)p.GetValue(null, null)))
                              .Select(p => p.Name)
                              .ToList();

            Assert.Empty(missing);
        }

        [Fact]
        public void Every_default_of_the_graph_and_cell_settings_reads()
        {
            Type type = typeof(StringResources).Assembly.GetType("CommonLayer.Database.ResultExport.Settings2", true);
            object settings = type.GetProperty("Default").GetValue(null, null);

            // Only properties declared on Settings2 itself are checked, so members it inherits are
            // left out.
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.DeclaringType == type))
            {
                Assert.NotNull(p.GetValue(settings, null));
            }
            Assert.Equal(double.NegativeInfinity, type.GetProperty("DefaultCellValue").GetValue(settings, null));
        }
    }
}
