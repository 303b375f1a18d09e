using System.Windows;
using System.Collections;

namespace ValmeMex.Windows
{
     /// <summary>
    /// Provides useful methods for the LogicalTreeHelper.
    /// </summary>
    public static class LogicalTreeHelperExtended
    {
        /// <summary>
        /// Seeks from the LogicalTreeHelper.GetChildren that returns an IEnumerator either: 
        /// System.Windows.Controls.Canvas.LogicalChildrenEnumerator, 
        /// System.Windows.DependencyObject.EmptyEnumerator, 
        /// System.Windows.DependencyObject.SingleChildEnumerator, 
        /// System.Windows.FrameworkElement.GeneratedTabFocusNavigationEnumerator, 
        /// System.Collections.ArrayList.ArrayListEnumeratorSimple or 
        /// System.Collections.EmptyEnumerator enumerators.
        /// </summary>
        /// <param name="items">Params array of IEnumerators</param>
        /// <returns>The merged IEnumerators or null.</returns>
        public static IEnumerator Merge(params object[] items)
        {
            // Null or an empty argument list yields null rather than an empty enumerator, so
            // callers must check for null.
            if (items==null || items.Length==0)
            {
                return null;
            }

            ArrayList al = new ArrayList();
            IEnumerator ie;
            ICollection ca;

            foreach (object o in items)
            {
                if (o!=null)
                {
                    // Collections are tested before enumerators, so an object that is both is
                    // copied through its collection view.
                    ca = o as ICollection;
                    if (ca!=null)
                    {
                        al.AddRange(ca);
                        continue;
                    }
                    
                    ie= o as IEnumerator;
                    if (ie!=null)
                    {
                        // Reset rewinds an enumerator that may already have been walked; an
                        // enumerator that does not support Reset throws here.
                        ie.Reset();
                        while (ie.MoveNext())
                            al.Add(ie.Current);
                        continue;
                    }
                    
                    // Any other non-null object is added as a single item, so plain elements can
                    // be mixed in with collections.
                    al.Add(o);
                }
            }
            
            // An all-empty result also returns null, matching the no-argument case.
            if (al.Count>0)
                return al.GetEnumerator();
            else
                return null;
        }
    }
}
