using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace ValmeMex.Windows
{
    public class VisualTreeHelperExtended
    {
        #region Methods
        /// <summary>
        /// Get the visual tree ancestor of the given element
        /// </summary>
        /// <param name="source"></param>
        /// <param name="desiredType"></param>
        /// <returns>The visual tree ancestor of the given element</returns>
        public static DependencyObject GetAncestor(DependencyObject source, Type desiredType)
        {
            // The source itself is never returned, since the walk starts at its parent; a
            // non-visual source gives null.
            if (IsVisual(source))
            {
                source = VisualTreeHelper.GetParent(source);

                // The walk stops at the first non-visual or null parent, because
                // VisualTreeHelper.GetParent only accepts visuals.
                while (IsVisual(source))
                {
                    // IsAssignableFrom also matches derived types, so asking for a base type
                    // returns the nearest descendant of it.
                    if (desiredType.IsAssignableFrom(source.GetType()))
                    {
                        return source;
                    }
                    source = VisualTreeHelper.GetParent(source);
                }
            }

            return null;
        }
        /// <summary>
        /// Determine the given dependency object is a Visual or Visual3D.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>True if the given dependency object is a Visual or Visula 3D.</returns>
        public static bool IsVisual(DependencyObject obj)
        {
            return (obj is Visual) || (obj is Visual3D);
        }
        #endregion
    }
}
