// Stand-in for the namespace Microsoft.Windows.Design.Metadata of Visual Studio's WPF designer
// (Microsoft.Windows.Design.dll): the metadata a design assembly registers through IRegisterMetadata.
// Callbacks are kept and run only when the host first asks for a type's attributes.
using System;
using System.Collections.Generic;
using System.Windows;

namespace Microsoft.Windows.Design.Metadata
{
    /// <summary>
    /// Implemented by the class of a design assembly that registers its metadata.
    /// </summary>
    public interface IRegisterMetadata
    {
        void Register();
    }

    /// <summary>
    /// Adds the attributes of one type when the designer first asks for them.
    /// </summary>
    public delegate void AttributeCallback(AttributeCallbackBuilder builder);

    /// <summary>
    /// Collects the attributes a callback adds to its type and to the type's members.
    /// </summary>
    public sealed class AttributeCallbackBuilder
    {
        private readonly Dictionary<string, List<Attribute>> _members;

        internal AttributeCallbackBuilder(Dictionary<string, List<Attribute>> members)
        {
            _members = members;
        }

        /// <summary>
        /// Adds attributes to the type itself.
        /// </summary>
        public void AddCustomAttributes(params Attribute[] attributes)
        {
            AddCustomAttributes(string.Empty, attributes);
        }

        /// <summary>
        /// Adds attributes to the property of the callback type that the dependency property
        /// names; the same property gets its own attributes on every type.
        /// </summary>
        public void AddCustomAttributes(DependencyProperty property, params Attribute[] attributes)
        {
            AddCustomAttributes(property.Name, attributes);
        }

        /// <summary>
        /// Adds attributes to the member of the callback type with the given name. An attribute
        /// of a kind the member already has replaces the earlier one.
        /// </summary>
        public void AddCustomAttributes(string memberName, params Attribute[] attributes)
        {
            List<Attribute> list;
            if (!_members.TryGetValue(memberName, out list))
            {
                list = new List<Attribute>();
                _members.Add(memberName, list);
            }
            foreach (Attribute attribute in attributes)
            {
                list.RemoveAll(a => a.TypeId.Equals(attribute.TypeId));
                list.Add(attribute);
            }
        }
    }

    /// <summary>
    /// Gathers callbacks by type; CreateTable takes a snapshot of them.
    /// </summary>
    public class AttributeTableBuilder
    {
        private readonly Dictionary<Type, List<AttributeCallback>> _callbacks = new Dictionary<Type, List<AttributeCallback>>();

        /// <summary>
        /// Keeps a callback for the type without running it.
        /// </summary>
        public void AddCallback(Type type, AttributeCallback callback)
        {
            List<AttributeCallback> list;
            if (!_callbacks.TryGetValue(type, out list))
            {
                list = new List<AttributeCallback>();
                _callbacks.Add(type, list);
            }
            list.Add(callback);
        }

        /// <summary>
        /// Adds attributes to the type, in order with the callbacks of the same type.
        /// </summary>
        public void AddCustomAttributes(Type type, params Attribute[] attributes)
        {
            AddCallback(type, delegate(AttributeCallbackBuilder builder) { builder.AddCustomAttributes(attributes); });
        }

        /// <summary>
        /// Makes a table of the callbacks added so far; later additions do not reach it.
        /// </summary>
        public AttributeTable CreateTable()
        {
            Dictionary<Type, List<AttributeCallback>> copy = new Dictionary<Type, List<AttributeCallback>>();
            foreach (KeyValuePair<Type, List<AttributeCallback>> pair in _callbacks)
            {
                copy.Add(pair.Key, new List<AttributeCallback>(pair.Value));
            }
            return new AttributeTable(copy);
        }
    }

    /// <summary>
    /// The attributes of a set of types; each type's callbacks run once, on its first query.
    /// </summary>
    public sealed class AttributeTable
    {
        private static readonly Attribute[] None = new Attribute[0];
        private readonly Dictionary<Type, List<AttributeCallback>> _callbacks;
        private readonly Dictionary<Type, Dictionary<string, List<Attribute>>> _built = new Dictionary<Type, Dictionary<string, List<Attribute>>>();

        internal AttributeTable(Dictionary<Type, List<AttributeCallback>> callbacks)
        {
            _callbacks = callbacks;
        }

        /// <summary>
        /// Gets the attributes of the type's member with the given name.
        /// </summary>
        public IEnumerable<Attribute> GetCustomAttributes(Type type, string memberName)
        {
            Dictionary<string, List<Attribute>> members;
            if (!_built.TryGetValue(type, out members))
            {
                members = new Dictionary<string, List<Attribute>>();
                _built.Add(type, members);
                List<AttributeCallback> callbacks;
                if (_callbacks.TryGetValue(type, out callbacks))
                {
                    AttributeCallbackBuilder builder = new AttributeCallbackBuilder(members);
                    foreach (AttributeCallback callback in callbacks)
                    {
                        callback(builder);
                    }
                }
            }
            List<Attribute> list;
            return members.TryGetValue(memberName, out list) ? list.ToArray() : None;
        }
    }

    /// <summary>
    /// The designer's store of the tables every design assembly registered.
    /// </summary>
    public static class MetadataStore
    {
        private static readonly List<AttributeTable> Tables = new List<AttributeTable>();

        /// <summary>
        /// Adds a table; for an attribute kind that several tables set, the last table added wins.
        /// </summary>
        public static void AddAttributeTable(AttributeTable table)
        {
            Tables.Add(table);
        }

        /// <summary>
        /// Gets the attributes every table gives the type and its base types.
        /// </summary>
        public static IEnumerable<Attribute> GetAttributes(Type type)
        {
            return GetAttributes(type, string.Empty);
        }

        /// <summary>
        /// Gets the attributes every table gives the type's member with the given name, and the
        /// member of that name on the type's base types: the base types' attributes come first, and
        /// the type's own replace those of the same kind.
        /// </summary>
        public static IEnumerable<Attribute> GetAttributes(Type type, string memberName)
        {
            List<Attribute> result = type.BaseType != null ? new List<Attribute>(GetAttributes(type.BaseType, memberName)) : new List<Attribute>();
            foreach (AttributeTable table in Tables)
            {
                foreach (Attribute attribute in table.GetCustomAttributes(type, memberName))
                {
                    result.RemoveAll(a => a.TypeId.Equals(attribute.TypeId));
                    result.Add(attribute);
                }
            }
            return result;
        }
    }
}
