/*
 * Checks, from metadata alone, that each gauge type the tree can show and the gauge assembly
 * actually defines has a matching design pane. Both assemblies are opened from the test output
 * directory and their types in one namespace are listed. A design type counts as a pane only when
 * it declares a constructor whose single parameter is a ModelItem.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using Xunit;

namespace ValmeMex.Tests
{
    /// <summary>
    /// The task pane finds a node's pane as ValmeMex.Products.Gauge.Design.&lt;TypeName&gt;Config and creates it with
    /// the node's ModelItem. Read from the built assemblies' metadata, so no WPF type is loaded.
    /// </summary>
    public class DesignPaneTests
    {
        // Every type the tree can show: the gauges the menu is attached to, what the menus add, AnalogPanel's characters.
        static readonly string[] TreeTypes = "CircularGauge Led ToggleSwitch LinearGauge DigitalGauge AnalogPanel AnalogCharacter CircularPointerCap CircularPointerNeedle"
            .Split(' ').Concat(from p in new[] { "Circular", "Linear" }
                from s in "Scale TickSet TickMarkMajor TickMarkMinor TickMarkCustom TickLabelMajor TickLabelMinor TickLabelCustom Range PointerBar PointerMarker".Split(' ')
                select p + s).ToArray();

        [Fact]
        public void EveryTreeTypeTheLibraryBuildsHasAPaneWithAModelItemConstructor()
        {
            MetadataReader gauge = Open("ValmeMex.Gauge.WPF30.dll"), design = Open("ValmeMex.Gauge.WPF30.VisualStudio.Design.dll");
            var built = Types(gauge, "ValmeMex.Windows.Controls.Gauge").Select(t => gauge.GetString(t.Name)).ToList();
            var panes = Types(design, "ValmeMex.Products.Gauge.Design")
                .Where(t => t.GetMethods().Any(h => TakesModelItem(design, design.GetMethodDefinition(h))))
                .Select(t => design.GetString(t.Name)).ToList();
            // Guards the next check: with a wrong assembly or namespace, built would be empty and
            // the assertion below would pass on nothing.
            Assert.Contains("ToggleSwitch", built);
            // Tree types the library does not define are skipped; each one it does define, such as
            // CircularScale, needs a pane named CircularScaleConfig.
            Assert.DoesNotContain(TreeTypes.Where(built.Contains), t => !panes.Contains(t + "Config"));
        }

        static MetadataReader Open(string dll)
        {
            return new PEReader(File.OpenRead(Path.Combine(AppContext.BaseDirectory, dll))).GetMetadataReader();
        }

        static System.Collections.Generic.IEnumerable<TypeDefinition> Types(MetadataReader r, string ns)
        {
            return r.TypeDefinitions.Select(r.GetTypeDefinition).Where(t => r.GetString(t.Namespace) == ns);
        }

        static bool TakesModelItem(MetadataReader r, MethodDefinition m)
        {
            BlobReader b = r.GetBlobReader(m.Signature);
            b.ReadSignatureHeader();
            if (r.GetString(m.Name) != ".ctor" || b.ReadCompressedInteger() != 1)
                return false;
            // Skips the return type, which precedes the parameters in a method signature, so the
            // next read gets the single parameter's type code.
            b.ReadSignatureTypeCode();
            EntityHandle type = b.ReadSignatureTypeCode() == SignatureTypeCode.TypeHandle ? b.ReadTypeHandle() : default(EntityHandle);
            // Only a type from another assembly passes, and only its simple name is compared, not
            // its namespace.
            return type.Kind == HandleKind.TypeReference && r.GetString(r.GetTypeReference((TypeReferenceHandle)type).Name) == "ModelItem";
        }
    }
}
