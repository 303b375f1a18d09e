using System.Windows;

namespace ValmeMex.Windows
{
    /// <summary> Arguments. </summary>
    /// <typeparam name="T"> Generic type parameter. </typeparam>
    public class PropertyChangedRoutedEventArgs<T> : RoutedEventArgs
    {
        /// <summary> The new value. </summary>
        private T _NewValue;
        
        /// <summary> The old value. </summary>
        private T _OldValue;

        /// <summary> Constructor. </summary>
        /// <param name="oldValue"> The old value. </param>
        /// <param name="newValue"> The new value. </param>
        public PropertyChangedRoutedEventArgs(T oldValue, T newValue) : this(null, oldValue, newValue) { }
        /// <summary> Constructor. </summary>
        /// <param name="routedEvent"> The routed event. </param>
        /// <param name="oldValue"> The old value. </param>
        /// <param name="newValue"> The new value. </param>
        public PropertyChangedRoutedEventArgs(RoutedEvent routedEvent, T oldValue, T newValue) : base(routedEvent)
        {
            // Values are stored as given and only exposed through getters, so the event data
            // cannot change while it is routed.
            _OldValue = oldValue;
            _NewValue = newValue;
        }

        /// <summary> Gets the new value. </summary>
        /// <value> The new value. </value>
        public T NewValue { get { return _NewValue; } }

        /// <summary> Gets the old value. </summary>
        /// <value> The old value. </value>
        public T OldValue { get { return _OldValue; } }
    }
}
