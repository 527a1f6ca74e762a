/*
 * Inspects the built executable without running it: reads its metadata to confirm the entry point
 * is QuataVo.App.Main, then opens two embedded manifest resources and checks that each holds an
 * expected key, the compiled window and the icon.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using System.Resources.Extensions;
using Xunit;

namespace QuataVo.Tests
{
    public class ProgrammTests
    {
        /// <summary>
        /// Climbs five folders up from the test output to the app's Debug net48 build, so that
        /// build must exist first.
        /// </summary>
        static readonly string exe = Path.Combine(System.AppContext.BaseDirectory,
            "..", "..", "..", "..", "..", "src", "App", "bin", "Debug", "net48", "QuataVo.exe");

        [Fact]
        public void ExeStartetAppUndHaeltFensterUndTrayIcon()
        {
            using var pe = new PEReader(File.OpenRead(exe));
            var md = pe.GetMetadataReader();

            // The CLI header's entry-point field is read as a method token, giving the method and
            // then its declaring type.
            var main = md.GetMethodDefinition(MetadataTokens.MethodDefinitionHandle(pe.PEHeaders.CorHeader.EntryPointTokenOrRelativeVirtualAddress));
            var typ = md.GetTypeDefinition(main.GetDeclaringType());
            Assert.Equal("QuataVo.App.Main", $"{md.GetString(typ.Namespace)}.{md.GetString(typ.Name)}.{md.GetString(main.Name)}");

            Assert.Contains("window1.baml", Schluessel(pe, md, "QuataVo.g.resources"));
            Assert.Contains("QuataVoIco", Schluessel(pe, md, "QuataVo.Properties.Resources.resources"));
        }

        static List<string> Schluessel(PEReader pe, MetadataReader md, string name)
        {
            // Single throws if the named resource is missing or appears twice.
            var res = md.ManifestResources.Select(md.GetManifestResource).Single(r => md.GetString(r.Name) == name);
            // Manifest resource offsets count from the CLI resources directory; each entry starts
            // with a 32-bit length, read next, followed by that many bytes of .resources data.
            var daten = pe.GetSectionData(pe.PEHeaders.CorHeader.ResourcesDirectory.RelativeVirtualAddress + (int)res.Offset).GetReader();
            var bytes = daten.ReadBytes(daten.ReadInt32());
            using var reader = new DeserializingResourceReader(new MemoryStream(bytes));
            var keys = new List<string>();
            // Only the entry keys are gathered.
            for (var e = reader.GetEnumerator(); e.MoveNext();) keys.Add((string)e.Key);
            return keys;
        }
    }
}
