/*
 * Runs when the designer asks for metadata. It gathers one FeatureAttribute for each of six
 * control types in a single builder, then publishes the finished table. This is how
 * BaseGaugeContextMenuProvider becomes a designer feature of the panel, the gauges, the LED and
 * the toggle switch.
 */
using System.Windows;
using ValmeMex.Windows.Controls.Gauge;
using Microsoft.Windows.Design.Features;
using Microsoft.Windows.Design.Metadata;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Registers designer metadata so the shared context menu provider is attached to each gauge,
    /// panel, LED and toggle switch type.
    /// </summary>
    public sealed class ProductMetadataStore : IRegisterMetadata
    {
        void IRegisterMetadata.Register()
        {
            AttributeTableBuilder builder = new AttributeTableBuilder();

            builder.AddCustomAttributes(typeof(AnalogPanel), new FeatureAttribute(typeof(BaseGaugeContextMenuProvider)));
            builder.AddCustomAttributes(typeof(CircularGauge), new FeatureAttribute(typeof(BaseGaugeContextMenuProvider)));
            builder.AddCustomAttributes(typeof(LinearGauge), new FeatureAttribute(typeof(BaseGaugeContextMenuProvider)));
            builder.AddCustomAttributes(typeof(DigitalGauge), new FeatureAttribute(typeof(BaseGaugeContextMenuProvider)));
            builder.AddCustomAttributes(typeof(Led), new FeatureAttribute(typeof(BaseGaugeContextMenuProvider)));
            builder.AddCustomAttributes(typeof(ToggleSwitch), new FeatureAttribute(typeof(BaseGaugeContextMenuProvider)));

            // The table is created only after all six AddCustomAttributes calls, so every
            // attribute is in the table given to MetadataStore.
            MetadataStore.AddAttributeTable(builder.CreateTable());
        }
    }
}
