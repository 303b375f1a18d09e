/*
 * When a list item is selected, its Tag is used as a relative resource path: a path ending in
 * ".xaml" is loaded as a FlowDocument and shown in a two-page reader, and any other path gets
 * "MainControl.xaml" appended and is loaded as a UI element. The loaded content then takes the
 * grid's second child slot, in column 1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;


namespace SampleBrowser
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        public Window1()
        {
            InitializeComponent();
        }


        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {          
            string path = null;
            // A deselection has no added items, so path stays null and the handler returns without
            // touching the grid.
            if (e.AddedItems.Count == 1)
                path = ((ListBoxItem)(e.AddedItems[0])).Tag.ToString();
            if (path == null)
                return;
                       
            object content;
            if (path.EndsWith(".xaml"))
            {
                FlowDocument document=null;
                // Any load failure is swallowed here, and a root that is not a FlowDocument
                // becomes null through the cast, so both cases reach the message box below.
                try
                {
                    document = Application.LoadComponent(new Uri(path, UriKind.Relative)) as FlowDocument;
                }
                catch
                {
                }

                if (document == null)
                {
                    MessageBox.Show("The document '" + path +
                        "' was unable to be loaded.  One possible reason for this is if your evaluation period has expired.  Please contact Brightpath Labs for assistance.",
                        "Document Not Loaded", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                FlowDocumentReader flowDocViewer = new FlowDocumentReader();
                flowDocViewer.IsFindEnabled = false;
                flowDocViewer.ViewingMode = FlowDocumentReaderViewingMode.TwoPage;
                        
                    flowDocViewer.Document = document;
                    
                content = flowDocViewer;
            }
            else
            {
                // A Tag such as "Charts/" becomes "Charts/MainControl.xaml", so folder tags must
                // end with a separator; unlike the document branch, load errors here are not
                // caught.
                content = Application.LoadComponent(new Uri(path + "MainControl.xaml", UriKind.Relative)) as UIElement;
            }
            if (content != null)
            {
                // Child 0 stays in place; child 1 holds the current sample, so the first selection
                // adds it and later ones replace it.
                if (grid.Children.Count == 1)
                {
                    grid.Children.Add(content as UIElement);
                }
                else
                {
                    grid.Children.RemoveAt(1);
                    grid.Children.Add(content as UIElement);
                }
                Grid.SetColumn(content as UIElement, 1);
            }
                
        }
    }
}
