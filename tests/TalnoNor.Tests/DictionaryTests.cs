/*
 * Scans the program's sources for every localized text key. It checks that the ru-RU, en-GB and
 * zh-CN dictionaries each hold every key, with the same numbered placeholders. Keys come from C#
 * string literals and from XAML DynamicResource lookups. Each dictionary is read as a flat map
 * from x:Key to text, and ru-RU serves as the reference for placeholders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace TalnoNor.Tests
{
    public class DictionaryTests
    {
        /// <summary>
        /// The XAML language namespace, needed to read the x:Key attribute.
        /// </summary>
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// Climbs from the test's base folder to the one holding TalnoNor.sln, then returns its src
        /// folder.
        /// </summary>
        static string SourceFolder()
        {
            var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, "TalnoNor.sln")))
            {
                folder = folder.Parent;
            }
            return Path.Combine(folder.FullName, "src");
        }

        /// <summary>
        /// Leaves out anything under obj or bin, so copies in build output are not scanned.
        /// </summary>
        static IEnumerable<string> Files(string folder, string pattern)
        {
            return Directory.GetFiles(folder, pattern, SearchOption.AllDirectories)
                .Where(f => !f.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar) && !f.Contains(Path.DirectorySeparatorChar + "bin" + Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// Every text the program looks up: the literals passed to GetLocalizedString, the
        /// Message_ keys it stores for later lookup, and the resource keys its XAML takes from the
        /// dictionaries.
        /// </summary>
        static HashSet<string> UsedKeys(string src)
        {
            var keys = new HashSet<string>();
            foreach (string file in Files(src, "*.cs"))
            {
                string code = File.ReadAllText(file);
                // Group 1 takes a literal argument of GetLocalizedString, and group 2 any quoted
                // string starting with Message_. Calls whose argument is a variable are not seen.
                foreach (Match m in Regex.Matches(code, "GetLocalizedString\\(\"([^\"]+)\"\\)|\"(Message_\\w+)\""))
                {
                    keys.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
                }
            }
            // The dictionaries themselves sit under Localization and are skipped.
            foreach (string file in Files(src, "*.xaml").Where(f => !f.Contains("Localization")))
            {
                string xaml = File.ReadAllText(file);
                // Keys defined in the same XAML file are local resources, so DynamicResource
                // references to them are not dictionary lookups.
                var ownKeys = new HashSet<string>(Regex.Matches(xaml, "x:Key=\"(\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value));
                foreach (Match m in Regex.Matches(xaml, "DynamicResource (\\w+)"))
                {
                    if (!ownKeys.Contains(m.Groups[1].Value))
                        keys.Add(m.Groups[1].Value);
                }
            }
            return keys;
        }

        static Dictionary<string, string> Dictionary(string path)
        {
            // ToDictionary throws on a repeated or missing x:Key, so such a dictionary fails the
            // test here.
            return XDocument.Load(path).Root.Elements().ToDictionary(e => (string)e.Attribute(X + "Key"), e => e.Value);
        }

        static string Placeholders(string text)
        {
            // For "{1:N2} of {0} and {0,5}" this gives "0,1": indices only, with duplicates
            // dropped and format and alignment ignored.
            return string.Join(",", Regex.Matches(text, "\\{(\\d+)(?:[,:][^}]*)?\\}").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().OrderBy(n => n));
        }

        [Fact]
        public void EveryKeyTheProgramUsesIsInTheThreeDictionariesWithTheSamePlaceholders()
        {
            string src = SourceFolder();
            HashSet<string> used = UsedKeys(src);
            // A floor that catches the regexes matching nothing, which would let the checks below
            // pass without testing anything.
            Assert.True(used.Count > 200);

            var dictionaries = new[] { "ru-RU", "en-GB", "zh-CN" }.ToDictionary(c => c, c => Dictionary(Path.Combine(src, "Localization", "lang." + c + ".xaml")));
            foreach (var dictionary in dictionaries)
            {
                // Comparing with an empty array makes a failure list each missing key together
                // with its culture.
                Assert.Equal(new string[0], used.Where(key => !dictionary.Value.ContainsKey(key)).OrderBy(key => key).Select(key => dictionary.Key + ": " + key));
            }

            var russian = dictionaries["ru-RU"];
            foreach (string key in used)
            {
                // The key prefix names the text whose placeholders differ.
                Assert.Equal(key + " " + Placeholders(russian[key]), key + " " + Placeholders(dictionaries["en-GB"][key]));
                Assert.Equal(key + " " + Placeholders(russian[key]), key + " " + Placeholders(dictionaries["zh-CN"][key]));
            }
        }
    }
}
