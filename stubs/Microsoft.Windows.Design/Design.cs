// Stand-in for the namespace Microsoft.Windows.Design of Visual Studio's WPF designer
// (Microsoft.Windows.Design.dll): the toolbox attribute, the editing context and the feature
// attribute that the design assemblies 002 and 003 name, and the two namespaces that 003 names only
// in a using (Policy, Extensibility).
using System;

namespace Microsoft.Windows.Design
{
    /// <summary>
    /// Tells the designer whether a type is shown in the toolbox.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ToolboxBrowsableAttribute : Attribute
    {
        public ToolboxBrowsableAttribute(bool browsable)
        {
        }
    }

    /// <summary>
    /// The designer's state for one design surface; the design assemblies only pass it on.
    /// </summary>
    public class EditingContext
    {
    }
}

namespace Microsoft.Windows.Design.Features
{
    /// <summary>
    /// Attaches a feature provider (such as a context menu provider) to a type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class FeatureAttribute : Attribute
    {
        public FeatureAttribute(Type featureProviderType)
        {
            FeatureProviderType = featureProviderType;
        }

        /// <summary>
        /// Gets the type of the feature provider.
        /// </summary>
        public Type FeatureProviderType { get; private set; }

        /// <summary>
        /// Several feature attributes may sit on one type, one per provider.
        /// </summary>
        public override object TypeId
        {
            get { return FeatureProviderType; }
        }
    }
}

namespace Microsoft.Windows.Design.PropertyEditing
{
    /// <summary>
    /// Names the types the designer offers when a new item is added to a collection property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class NewItemTypesAttribute : Attribute
    {
        public NewItemTypesAttribute(params Type[] types)
        {
        }
    }
}

namespace Microsoft.Windows.Design.Policy
{
    /// <summary>
    /// Holds nothing that the design assemblies call; 003 only names this namespace in a using.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Windows.Design.Extensibility
{
    /// <summary>
    /// Holds nothing that the design assemblies call; 003 only names this namespace in a using.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
