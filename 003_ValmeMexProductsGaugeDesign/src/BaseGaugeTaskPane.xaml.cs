/*
 * Shows a gauge's design-time model as a tree of nested collection items and lets the user edit
 * the selected item in a settings panel or add and remove child items. The constructor stores the
 * root ModelItem, builds the tree through LoadTree and the recursive LoadCollections, and then
 * listens for selection changes. Each node carries a TreeInfo that links its model item, the
 * owning model item and the parent tree node. The selection handler records the node in _sel,
 * swaps in a context menu and loads a settings panel. MenuItem_Click acts on _sel, changing the
 * model collection first and then making the same change in the tree.
 */
using Microsoft.Windows.Design.Model;
using ValmeMex.Windows.Controls.Gauge;
using System;
using System.Collections.Generic;
using Microsoft.Windows.Design.PropertyEditing;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design;

namespace ValmeMex.Products.Gauge.Design
{
	/// <summary>
	/// BaseGaugeTaskPane.xaml 的互動邏輯
	/// </summary>
	public partial class BaseGaugeTaskPane : Window
	{
        /// <summary>
        /// Root model item of the tree. The constructor's EditingContext parameter is not kept
        /// anywhere.
        /// </summary>
        private ModelItem gaugeItem;
        /// <summary>
        /// Node the user last selected, read by MenuItem_Click. After a removal it is moved to the
        /// removed node's parent.
        /// </summary>
        TreeViewItem _sel;
        /// <summary>
        /// Settings panel now hosted in border, or null when the selected type has no working
        /// panel.
        /// </summary>
        UserControl _control;

		public BaseGaugeTaskPane(EditingContext context, ModelItem gaugeItem)
		{
			// Must be set before LoadTree, which reads it to build the root node.
			this.gaugeItem = gaugeItem;
   			this.InitializeComponent();
            // Runs after InitializeComponent because it fills treeview1, which only exists once
            // the XAML is loaded.
            LoadTree();
            // Hooked up after the tree is filled. Adding nodes selects none of them, so the first
            // panel appears on the user's first selection.
            treeview1.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(treeview1_SelectedItemChanged);
		}

        void treeview1_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // "as" gives null when the new selection is not a TreeViewItem. The handler then
            // returns, and the previous menu and panel stay in place.
            _sel = e.NewValue as TreeViewItem;
            if (_sel == null)
                return;
            // Every node built by this class has a TreeInfo in its Tag, and ti.curItem is the
            // model item handed to the panel.
            TreeInfo ti = _sel.Tag as TreeInfo;
            // The header doubles as a resource key, so a node with header "CircularScale" gets the
            // menu stored under "CircularScale". TryFindResource returns null when there is no
            // such resource, which leaves the tree with no context menu.
            treeview1.ContextMenu = (ContextMenu)TryFindResource(_sel.Header.ToString());

            // Headers are always set to the item's runtime type name, so this name picks both the
            // menu and the panel type.
            string curType = _sel.Header.ToString();
            try
            {
                // The settings panel is found by naming convention. The header plus "Config" is
                // resolved in this namespace, so "LinearRange" becomes
                // ValmeMex.Products.Gauge.Design.LinearRangeConfig. The type must be a UserControl
                // with a constructor that takes a ModelItem.
                Type t = Type.GetType("ValmeMex.Products.Gauge.Design." + curType + "Config", true);
                // Because throwOnError is true, an unknown name throws and lands in the catch
                // instead of reaching this check.
                if (t != null)
                {
                    // A type that is not a UserControl, or has no matching constructor, also
                    // throws into the catch. The panel gets the node's ModelItem, so its edits go
                    // through the designer model.
                    _control = (UserControl)Activator.CreateInstance(t, ti.curItem);
                    border.Child = _control;
                }
            }
            catch
            {
                // A type with no panel, or a panel that fails, leaves the panel empty, so no edits
                // go to the node selected before.
                _control = null;
                border.Child = null;
            }
        }

        /// <summary>
        /// 初始化畫面
        /// </summary>
        private void LoadTree()
        {
            // The root node holds the gauge itself and has no parents. The removal branches in
            // MenuItem_Click require both parents, so they never remove the root.
            TreeViewItem root = new TreeViewItem();
            TreeInfo rootInfo = new TreeInfo();
            rootInfo.parentModel = null;
            rootInfo.parentTree = null;
            rootInfo.curItem = gaugeItem;
            // The type name is used as the header, so the gauge's own type also picks its menu and
            // panel by name.
            root.Header = gaugeItem.ItemType.Name;
            root.Tag = rootInfo;
            treeview1.Items.Add(root);

            // Fills the root with every item in the gauge's collection properties, at any depth.
            LoadCollections(gaugeItem, root);
        }

        /// <summary>
        /// 載入集合的構造
        /// </summary>
        private void LoadCollections(ModelItem parentItem, TreeViewItem parentNode)
        {
            // Visits every property, but only collection properties add children. Their items
            // appear in property order and then item order. A property that holds a single item,
            // not a collection, adds no node.
            foreach(ModelProperty mp in parentItem.Properties)
            {
                if (mp.IsCollection)
                {
                    foreach (ModelItem item in mp.Collection)
                    {
                        TreeViewItem node = new TreeViewItem();

                        TreeInfo info = new TreeInfo();
                        // The owning model item is kept so a later removal can take the item out
                        // of its collection. The property the item was found in is not recorded,
                        // so removal picks the property name from the menu tag.
                        info.parentModel = parentItem;
                        info.parentTree = parentNode;
                        info.curItem = item;
                        node.Tag = info;
                        node.Header = item.ItemType.Name;
                        parentNode.Items.Add(node);
                        // Recursing on the new node makes the tree depth follow the model's
                        // nesting, for example gauge, then scale, then tick set, then tick.
                        LoadCollections(item, node);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the context menu commands. The clicked item's Tag string picks the action: a
        /// plain type name adds a new item of that type under the selected node, and the same name
        /// with a leading "R" removes the selected node.
        /// </summary>
        void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            if (_sel != null)
            {
                TreeInfo tif = _sel.Tag as TreeInfo;
                ModelItem newItem = null;
                // Starts true. The removal branches and the unknown-tag branch clear it, so only
                // the add branches reach the node-building code at the end.
                bool isNewOne = true;

                // Menus served by this handler must set a Tag on each MenuItem, since the value is
                // compared as a string.
                string aTag = item.Tag.ToString();
                if (tif.curItem != null)
                {
                    #region 新增
                    if (aTag == "CircularScale")
                    {
                        // Collection.Add returns the ModelItem that wraps the new scale, and that
                        // item becomes curItem of the new node. The selected item must have a
                        // collection property named "Scales".
                        newItem = tif.curItem.Properties["Scales"].Collection.Add(new CircularScale());
                    }
                    else if (aTag == "CircularTickSet")
                    {
                        newItem = tif.curItem.Properties["TickSets"].Collection.Add(new CircularTickSet());
                    }
                    else if (aTag == "CircularTickMarkMajor")
                    {
                        // All six circular tick mark and tick label kinds share the one "Ticks"
                        // collection of the selected item, as do the linear ones further down.
                        newItem = tif.curItem.Properties["Ticks"].Collection.Add(new CircularTickMarkMajor());
                    }
                    else if (aTag == "CircularTickMarkMinor")
                    {
                        newItem = tif.curItem.Properties["Ticks"].Collection.Add(new CircularTickMarkMinor());
                    }
                    else if (aTag == "CircularTickMarkCustom")
                    {
                        newItem = tif.curItem.Properties["Ticks"].Collection.Add(new CircularTickMarkCustom());
                    }
                    else if (aTag == "CircularTickLabelMajor")
                    {
                        newItem = tif.curItem.Properties["Ticks"].Collection.Add(new CircularTickLabelMajor());
                    }
                    else if (aTag == "CircularTickLabelMinor")
                    {
                        newItem = tif.curItem.Properties["Ticks"].Collection.Add(new CircularTickLabelMinor());
                    }
                    else if (aTag == "CircularTickLabelCustom")
                    {
                        newItem = tif.curItem.Properties["Ticks"].Collection.Add(new CircularTickLabelCustom());
                    }
                    else if (aTag == "CircularPointerCap")
                    {
                        // The four circular pointer kinds all go into "Pointers", so one removal
                        // branch below serves all of them.
                        newItem = tif.curItem.Properties["Pointers"].Collection.Add(new CircularPointerCap());
                    }
                    else if (aTag == "CircularPointerBar")
                    {
                        newItem = tif.curItem.Properties["Pointers"].Collection.Add(new CircularPointerBar());
                    }
                    else if (aTag == "CircularPointerNeedle")
                    {
                        newItem = tif.curItem.Properties["Pointers"].Collection.Add(new CircularPointerNeedle());
                    }
                    else if (aTag == "CircularPointerMarker")
                    {
                        newItem = tif.curItem.Properties["Pointers"].Collection.Add(new CircularPointerMarker());
                    }
                    else if (aTag == "CircularRange")
                    {
                        newItem = tif.curItem.Properties["Ranges"].Collection.Add(new CircularRange());
                    }
                    else if (aTag == "LinearScale")
                    {
                        // The linear branches mirror the circular ones with the same property
                        // names, so the same menus fit either gauge family apart from the type
                        // created.
                        newItem = tif.curItem.Properties["Scales"].Collection.Add(new LinearScale());
                    }
                    else if (aTag == "LinearTickSet")
                    {
                        newItem = tif.curItem.Properties["TickSets"].Collection.Add(new LinearTickSet());
                    }
                    else if (aTag == "LinearTickMarkMajor")
                    {
                        newItem = tif.curItem.Properties["Ticks"].Collection.Add(new LinearTickMarkMajor());
                    }
                    else if (aTag == "LinearTickMarkMinor")
                    {
                        newItem = tif.curItem.Properties["Ticks"].Collection.Add(new LinearTickMarkMinor());
                    }
                    else if (aTag == "LinearTickMarkCustom")
                    {
                        newItem = tif.curItem.Properties["Ticks"].Collection.Add(new LinearTickMarkCustom());
                    }
                    else if (aTag == "LinearTickLabelMajor")
                    {
                        newItem = tif.curItem.Properties["Ticks"].Collection.Add(new LinearTickLabelMajor());
                    }
                    else if (aTag == "LinearTickLabelMinor")
                    {
                        newItem = tif.curItem.Properties["Ticks"].Collection.Add(new LinearTickLabelMinor());
                    }
                    else if (aTag == "LinearTickLabelCustom")
                    {
                        newItem = tif.curItem.Properties["Ticks"].Collection.Add(new LinearTickLabelCustom());
                    }
                    else if (aTag == "LinearPointerBar")
                    {
                        newItem = tif.curItem.Properties["Pointers"].Collection.Add(new LinearPointerBar());
                    }
                    else if (aTag == "LinearPointerMarker")
                    {
                        newItem = tif.curItem.Properties["Pointers"].Collection.Add(new LinearPointerMarker());
                    }
                    else if (aTag == "LinearRange")
                    {
                        newItem = tif.curItem.Properties["Ranges"].Collection.Add(new LinearRange());
                    }
                    #endregion
                    #region 刪除
                    else if (aTag == "RCircularScale")
                    {
                        // Removes from the owning model's collection first and then removes the
                        // node from the tree, so the model and tree stay in step. Nodes without
                        // both parents, which only the root lacks, are left alone.
                        if (tif.parentTree != null && tif.parentModel != null && tif.curItem != null)
                        {
                            tif.parentModel.Properties["Scales"].Collection.Remove(tif.curItem);
                            tif.parentTree.Items.Remove(_sel);
                            // _sel now points at the parent, so the next menu command acts on the
                            // parent instead of the node just removed.
                            _sel = tif.parentTree;
                            isNewOne = false;
                        }
                    }
                    else if (aTag == "RCircularTickSet")
                    {
                        if (tif.parentTree != null && tif.parentModel != null && tif.curItem != null)
                        {
                            tif.parentModel.Properties["TickSets"].Collection.Remove(tif.curItem);
                            tif.parentTree.Items.Remove(_sel);
                            _sel = tif.parentTree;
                            isNewOne = false;
                        }
                    }
                    else if (aTag == "RCircularTickMarkMajor" || aTag == "RCircularTickMarkMinor" || aTag == "RCircularTickMarkCustom"
                        || aTag == "RCircularTickLabelMajor" || aTag == "RCircularTickLabelMinor" || aTag == "RCircularTickLabelCustom")
                    {
                        if (tif.parentTree != null && tif.parentModel != null && tif.curItem != null)
                        {
                            // One branch covers every tick mark and tick label tag, since they all
                            // live in the parent's "Ticks" collection.
                            tif.parentModel.Properties["Ticks"].Collection.Remove(tif.curItem);
                            tif.parentTree.Items.Remove(_sel);
                            _sel = tif.parentTree;
                            isNewOne = false;
                        }
                    }
                    else if (aTag == "RCircularPointerCap" || aTag == "RCircularPointerNeedle" || aTag == "RCircularPointerMarker" || aTag == "RCircularPointerBar")
                    {
                        if (tif.parentTree != null && tif.parentModel != null && tif.curItem != null)
                        {
                            tif.parentModel.Properties["Pointers"].Collection.Remove(tif.curItem);
                            tif.parentTree.Items.Remove(_sel);
                            _sel = tif.parentTree;
                            isNewOne = false;
                        }
                    }
                    else if (aTag == "RCircularRange")
                    {
                        if (tif.parentTree != null && tif.parentModel != null && tif.curItem != null)
                        {
                            tif.parentModel.Properties["Ranges"].Collection.Remove(tif.curItem);
                            tif.parentTree.Items.Remove(_sel);
                            _sel = tif.parentTree;
                            isNewOne = false;
                        }
                    }
                    else if (aTag == "RLinearScale")
                    {
                        if (tif.parentTree != null && tif.parentModel != null && tif.curItem != null)
                        {
                            // Same steps as the circular scale removal, applied to a linear scale
                            // in the parent's "Scales" collection.
                            tif.parentModel.Properties["Scales"].Collection.Remove(tif.curItem);
                            tif.parentTree.Items.Remove(_sel);
                            _sel = tif.parentTree;
                            isNewOne = false;
                        }
                    }
                    else if (aTag == "RLinearTickSet")
                    {
                        if (tif.parentTree != null && tif.parentModel != null && tif.curItem != null)
                        {
                            tif.parentModel.Properties["TickSets"].Collection.Remove(tif.curItem);
                            tif.parentTree.Items.Remove(_sel);
                            _sel = tif.parentTree;
                            isNewOne = false;
                        }
                    }
                    else if (aTag == "RLinearTickMarkMajor" || aTag == "RLinearTickMarkMinor" || aTag == "RLinearTickMarkCustom"
                        || aTag == "RLinearTickLabelMajor" || aTag == "RLinearTickLabelMinor" || aTag == "RLinearTickLabelCustom")
                    {
                        if (tif.parentTree != null && tif.parentModel != null && tif.curItem != null)
                        {
                            tif.parentModel.Properties["Ticks"].Collection.Remove(tif.curItem);
                            tif.parentTree.Items.Remove(_sel);
                            _sel = tif.parentTree;
                            isNewOne = false;
                        }
                    }
                    else if (aTag == "RLinearPointerMarker" || aTag == "RLinearPointerBar")
                    {
                        if (tif.parentTree != null && tif.parentModel != null && tif.curItem != null)
                        {
                            // Linear gauges offer only marker and bar pointers, and both are
                            // removed from "Pointers".
                            tif.parentModel.Properties["Pointers"].Collection.Remove(tif.curItem);
                            tif.parentTree.Items.Remove(_sel);
                            _sel = tif.parentTree;
                            isNewOne = false;
                        }
                    }
                    else if (aTag == "RLinearRange")
                    {
                        if (tif.parentTree != null && tif.parentModel != null && tif.curItem != null)
                        {
                            tif.parentModel.Properties["Ranges"].Collection.Remove(tif.curItem);
                            tif.parentTree.Items.Remove(_sel);
                            _sel = tif.parentTree;
                            isNewOne = false;
                        }
                    }
                    else
                    {
                        // An unrecognised tag changes nothing and adds no node.
                        isNewOne = false;
                    }
                    #endregion
                    // Builds a node for the item just added so the tree shows it without being
                    // rebuilt.
                    if (isNewOne)
                    {
                        TreeViewItem newNode = new TreeViewItem();
                        TreeInfo newInfo = new TreeInfo();
                        // The selected item becomes the owner and _sel the parent node, so the new
                        // node can later be removed through its own "R" tag just like a loaded
                        // node.
                        newInfo.parentModel = tif.curItem;
                        newInfo.parentTree = _sel;
                        newInfo.curItem = newItem;

                        // Header comes from the type name, as in LoadCollections. Adding a
                        // CircularRange gives the header "CircularRange", which finds the
                        // "CircularRange" menu and the CircularRangeConfig panel.
                        newNode.Header = newItem.ItemType.Name;
                        newNode.Tag = newInfo;
                        // Appended as the last child of the selected node. It is not selected, so
                        // its panel appears only when the user clicks it.
                        _sel.Items.Add(newNode);
                    }
                }
            }
        }
	}
}
