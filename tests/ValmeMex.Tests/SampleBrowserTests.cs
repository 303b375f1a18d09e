/*
 * Checks that each sample listed in the browser window has a compiled view in the executable's
 * resources. It finds the source folder, reads the list rows' Tag values from Window1.xaml and the
 * Page Remove patterns from the project file, then collects the keys of the compiled resource
 * table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using SamplesBrowser.Resources.DataSources;
using Xunit;

namespace ValmeMex.Tests
{
    public class SampleBrowserTests
    {
        /// <summary>
        /// Window1 loads a row's Tag + "MainControl.xaml" from the exe's resources, so each row
        /// whose view the csproj does not keep out (Page Remove) must find its BAML there.
        /// </summary>
        [Fact]
        public void EveryBrowserRow_NamesAViewCompiledIntoTheExe()
        {
            string src = AppContext.BaseDirectory;
            // Climbs one directory at a time from the test output folder until the project file is
            // found.
            while (!File.Exists(Path.Combine(src, "005_TorbeFen", "src", "SamplesBrowser.csproj")))
            {
                src = Path.GetDirectoryName(src.TrimEnd(Path.DirectorySeparatorChar));
            }
            src = Path.Combine(src, "005_TorbeFen", "src");
            XNamespace wpf = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
            List<string> tags = XDocument.Load(Path.Combine(src, "SampleBrowser", "Window1.xaml"))
                .Descendants(wpf + "ListBoxItem").Select(i => (string)i.Attribute("Tag")).ToList();
            List<Regex> keptOut = XDocument.Load(Path.Combine(src, "SamplesBrowser.csproj")).Descendants("Page")
                .Select(p => (string)p.Attribute("Remove")).Where(r => r != null)
                .Select(r => new Regex("^" + Regex.Escape(r).Replace(@"\*\*/", "(.*/)?").Replace(@"\*", "[^/]*") + "$", RegexOptions.IgnoreCase))
                .ToList();

            var keys = new HashSet<string>();
            using (Stream stream = typeof(SaleValue).Assembly.GetManifestResourceStream("SamplesBrowser.g.resources"))
            using (var reader = new ResourceReader(stream))
            {
                IDictionaryEnumerator entry = reader.GetEnumerator();
                while (entry.MoveNext())
                {
                    keys.Add((string)entry.Key);
                }
            }

            // Proves the resource table was read at all before each row's view is checked.
            Assert.Contains("samplebrowser/window1.baml", keys);
            Assert.NotEmpty(tags);
            foreach (string view in tags.Select(t => t + "MainControl.xaml").Where(v => !keptOut.Any(r => r.IsMatch(v))))
            {
                // Swaps the xaml extension for baml and lowercases the path, the form the resource
                // keys take, as window1.baml shows.
                Assert.Contains(view.Substring(0, view.Length - 4).ToLowerInvariant() + "baml", keys);
            }
        }
    }
}
