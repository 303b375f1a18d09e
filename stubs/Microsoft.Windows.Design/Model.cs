// Stand-in for the namespace Microsoft.Windows.Design.Model of Visual Studio's WPF designer
// (Microsoft.Windows.Design.Interaction.dll): the editing model over the controls of the design
// surface. Here a ModelItem wraps the live object, and every edit acts on that object directly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;

namespace Microsoft.Windows.Design.Model
{
    /// <summary>
    /// An object of the design surface.
    /// </summary>
    public class ModelItem
    {
        private readonly object _item;

        public ModelItem(object item)
        {
            _item = item;
        }

        /// <summary>
        /// Gets the runtime type of the object.
        /// </summary>
        public Type ItemType
        {
            get { return _item.GetType(); }
        }

        /// <summary>
        /// Gets the object's properties.
        /// </summary>
        public ModelPropertyCollection Properties
        {
            get { return new ModelPropertyCollection(this); }
        }

        /// <summary>
        /// Gets the object itself.
        /// </summary>
        public object GetCurrentValue()
        {
            return _item;
        }

        internal static object Unwrap(object value)
        {
            ModelItem item = value as ModelItem;
            return item != null ? item.GetCurrentValue() : value;
        }
    }

    /// <summary>
    /// The properties of a ModelItem, found by dependency property or by name.
    /// </summary>
    public class ModelPropertyCollection : IEnumerable<ModelProperty>
    {
        private readonly ModelItem _owner;

        internal ModelPropertyCollection(ModelItem owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Gets the property the dependency property stands for on the object.
        /// </summary>
        public ModelProperty this[DependencyProperty property]
        {
            get { return new ModelProperty(_owner, property, null); }
        }

        /// <summary>
        /// Gets the property with the given name: a dependency property of the object's type if
        /// there is one, else the CLR property.
        /// </summary>
        public ModelProperty this[string name]
        {
            get { return Find(name, _owner.ItemType.GetProperty(name)); }
        }

        private ModelProperty Find(string name, PropertyInfo info)
        {
            DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromName(name, _owner.ItemType, _owner.ItemType);
            if (descriptor != null)
            {
                return new ModelProperty(_owner, descriptor.DependencyProperty, null);
            }
            if (info == null)
            {
                throw new ArgumentException(name + " is no property of " + _owner.ItemType.Name + ".", "name");
            }
            return new ModelProperty(_owner, null, info);
        }

        /// <summary>
        /// Enumerates the public instance properties of the object's type.
        /// </summary>
        public IEnumerator<ModelProperty> GetEnumerator()
        {
            foreach (PropertyInfo info in _owner.ItemType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (info.CanRead && info.GetIndexParameters().Length == 0)
                {
                    yield return Find(info.Name, info);
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// One property of a ModelItem; reads and writes go to the wrapped object.
    /// </summary>
    public class ModelProperty
    {
        private readonly ModelItem _owner;
        private readonly DependencyProperty _property;
        private readonly PropertyInfo _info;

        internal ModelProperty(ModelItem owner, DependencyProperty property, PropertyInfo info)
        {
            _owner = owner;
            _property = property;
            _info = info;
        }

        private object Target
        {
            get { return _owner.GetCurrentValue(); }
        }

        private object CurrentValue
        {
            get { return _property != null ? ((DependencyObject)Target).GetValue(_property) : _info.GetValue(Target, null); }
        }

        /// <summary>
        /// Gets the type the property is declared with.
        /// </summary>
        public Type PropertyType
        {
            get { return _property != null ? _property.PropertyType : _info.PropertyType; }
        }

        /// <summary>
        /// Gets the property's current value as a ModelItem, or null when the value is null.
        /// </summary>
        public ModelItem Value
        {
            get
            {
                object value = CurrentValue;
                return value != null ? new ModelItem(value) : null;
            }
        }

        /// <summary>
        /// Gets whether the property holds a value of its own (a local value).
        /// </summary>
        public bool IsSet
        {
            get { return _property != null ? ((DependencyObject)Target).ReadLocalValue(_property) != DependencyProperty.UnsetValue : CurrentValue != null; }
        }

        /// <summary>
        /// Gets whether the value is a list.
        /// </summary>
        public bool IsCollection
        {
            get { return CurrentValue is IList; }
        }

        /// <summary>
        /// Gets the list value, or null when the value is no list.
        /// </summary>
        public ModelItemCollection Collection
        {
            get
            {
                IList list = CurrentValue as IList;
                return list != null ? new ModelItemCollection(list) : null;
            }
        }

        /// <summary>
        /// Sets the property on the object; a ModelItem argument gives its wrapped object.
        /// </summary>
        public ModelItem SetValue(object value)
        {
            value = ModelItem.Unwrap(value);
            if (_property != null)
            {
                ((DependencyObject)Target).SetValue(_property, value);
            }
            else
            {
                _info.SetValue(Target, value, null);
            }
            return Value;
        }

        /// <summary>
        /// Clears the property's own value, so its default (or inherited) value shows again.
        /// </summary>
        public void ClearValue()
        {
            if (_property != null)
            {
                ((DependencyObject)Target).ClearValue(_property);
            }
            else
            {
                _info.SetValue(Target, _info.PropertyType.IsValueType ? Activator.CreateInstance(_info.PropertyType) : null, null);
            }
        }
    }

    /// <summary>
    /// A list value of a ModelItem; Add and Remove act on the live list.
    /// </summary>
    public class ModelItemCollection : IEnumerable<ModelItem>
    {
        private readonly IList _list;

        internal ModelItemCollection(IList list)
        {
            _list = list;
        }

        /// <summary>
        /// Adds the object (or a ModelItem's object) to the list and returns its ModelItem.
        /// </summary>
        public ModelItem Add(object value)
        {
            value = ModelItem.Unwrap(value);
            _list.Add(value);
            return new ModelItem(value);
        }

        /// <summary>
        /// Removes the item's object from the list.
        /// </summary>
        public bool Remove(ModelItem item)
        {
            object value = item.GetCurrentValue();
            if (!_list.Contains(value))
            {
                return false;
            }
            _list.Remove(value);
            return true;
        }

        /// <summary>
        /// Enumerates the list's objects as ModelItems.
        /// </summary>
        public IEnumerator<ModelItem> GetEnumerator()
        {
            foreach (object value in _list)
            {
                yield return new ModelItem(value);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
