/*
 * Adds a "Wizard" entry to the designer context menu shown for the primary selection. Choosing it
 * opens a BaseGaugeTaskPane as a modal dialog over the selected model item.
 */
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Model;
using System;
using System.Windows;

namespace ValmeMex.Products.Gauge.Design
{
    class BaseGaugeContextMenuProvider : PrimarySelectionContextMenuProvider
        {
            MenuAction customMenuItemMenuAction = new MenuAction("Wizard");

            public BaseGaugeContextMenuProvider()
            {              
                customMenuItemMenuAction.Execute += new EventHandler<MenuActionEventArgs>(OnCustomMenuItemMenuActionExecute);
                Items.Add(customMenuItemMenuAction);
            }

            private void OnCustomMenuItemMenuActionExecute(object sender, MenuActionEventArgs e)
            {
                ModelItem item = e.Selection.PrimarySelection;
                // With OnExplicitShutdown the application keeps running until Shutdown is called,
                // so closing windows such as this dialog does not end it.
                Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
                BaseGaugeTaskPane taskpane = new BaseGaugeTaskPane(null, item);
                taskpane.ShowDialog();
            }

        }
    }
