/*
 * Fails when a resource class offers a string or an image that cannot be read from the resources
 * embedded in the program assembly.
 */
using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace DVBWin.Tests.App
{
    public class ResourcesTests
    {
        [Theory]
        [InlineData("ZALRINIA.Aplikacija.aplikacijaResource")]
        [InlineData("ZALRINIA.Aplikacija.Properties.Resources")]
        [InlineData("ZALRINIA.Aplikacija.BATApp.Resources.StringResources")]
        [InlineData("ZALRINIA.Aplikacija.BATApp.Resources.StringResources_BATForm")]
        [InlineData("ZALRINIA.Aplikacija.BATApp.Resources.TabCellResources")]
        [InlineData("ZALRINIA.Aplikacija.BATApp.Resources.ReportResource")]
        [InlineData("ZALRINIA.Aplikacija.BATApp.Resources.ReportResource_fr_")]
        [InlineData("ZALRINIA.Aplikacija.DataBase.Resources.DBResource")]
        public void Every_text_and_image_a_resource_class_offers_is_embedded(string className)
        {
            // Looks the class up in the assembly that holds GlavniForm; with throwOnError true, a
            // renamed or missing class throws an exception.
            Type type = typeof(ZALRINIA.Aplikacija.GlavniForm).Assembly.GetType(className, true);
            var missing = type.GetProperties(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                              .Where(p => p.PropertyType == typeof(string) || p.PropertyType == typeof(System.Drawing.Bitmap))
                              .Where(p => p.GetValue(null, null) == null)
                              .Select(p => p.Name)
                              .ToList();

            Assert.Empty(missing);
        }
    }
}
