/*
 * The string tables give a text for each key the code reads, and each format mask takes the
 * number of arguments its callers pass.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using BrameVel.BL;
using BrameVel.Spider.Helper;
using Xunit;

namespace BrameVel.Tests.Resources
{
    public class StringTablesTests
    {
        [Fact]
        public void EachTableProperty_GivesText()
        {
            // The program's own string table is found by name in the loaded assembly, so its
            // properties are read by reflection.
            var strings = Assembly.Load("BrameVel").GetType("BrameVel.WinFormGui.Resources.Strings");
            foreach (var table in new[] { typeof(BLStrings), strings })
            {
                // Non-public static properties are searched as well; only string-typed ones are
                // checked, and each whose value is null or empty adds its name to the list.
                var empty = table.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(p => p.PropertyType == typeof(string))
                    .Where(p => string.IsNullOrEmpty((string)p.GetValue(null))).Select(p => p.Name).ToList();
                // The assertion runs inside the loop, so a failure reports only the first table
                // with gaps.
                Assert.Empty(empty);
            }
        }

        [Fact]
        public void FormatMasksAndEnumDescriptions_FitTheirCallers()
        {
            var strings = Assembly.Load("BrameVel").GetType("BrameVel.WinFormGui.Resources.Strings");
            // A key with no such property leaves GetProperty null, so the lookup throws.
            Func<string, string> gui = key => (string)strings.GetProperty(key, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);

            // string.Format throws FormatException when a mask names an index beyond the arguments
            // passed, such as {3} with three arguments.
            Assert.Contains("example.test", string.Format(CultureInfo.CurrentCulture, gui("TitleTabularViewMask"), "example.test", DateTime.Now, "s"));
            Assert.Contains("12", string.Format(CultureInfo.CurrentCulture, gui("btnInternalLinksCountText"), 12));
            Assert.Contains("3", string.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorHintDefPriority, 3, 4));
            // An empty description means the key has no text in BLStrings.
            Assert.False(string.IsNullOrEmpty(new LocalizedDescriptionAttribute("SAEnumOperator_notContains", typeof(BLStrings)).Description));
        }
    }
}
