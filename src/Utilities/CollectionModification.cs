/*
 * Static helpers for the list view and combo boxes. They find an expanded row's index, write
 * localisation values into its child rows, and read the article ID of the selected row. They also
 * resolve a warehouse number from a row's name cell, map a selected option, with an optional '*'
 * wildcard, to localisation keys, and filter localisations by warehouse. A warehouse name is taken
 * as the trimmed text before the first '/' of a full localisation name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne.Models;
using SelroTro.WeryfikacjaStanowLokalizacji.Abstract;
using SelroTro.WeryfikacjaStanowLokalizacji.Models;

namespace SelroTro.WeryfikacjaStanowLokalizacji.Utilities
{
    internal static class CollectionModification
    {
        /// <summary>
        /// Because e is dynamic, it must expose Item.Id at run time. The result is the position of
        /// the first top-level row with that Id, or -1 when no row matches.
        /// </summary>
        public static int GetExpandedItemIndex(ContainerListView clv, dynamic e)
        {
            int itemId = e.Item.Id;

            for(int i = 0; i < clv.Items.Count; i++)
            {
                if(clv.Items[i].Id == itemId) { return i; }
            }

            return -1;
        }
        public static void AddLocalisationsToExpandedItem(ContainerListView clv, LocalisationExpandedDTO[] localisations, ContainerListViewItem expandedItem)
        {
            // The counter walks the expanded row's children. The first localisation overwrites the
            // existing blank child, and a new blank child is appended after each localisation
            // except the last. For example, three localisations leave exactly three children. The
            // expanded row needs at least one child before the loop.
            int counter = 0;

            clv.BeginUpdate();

            foreach(LocalisationExpandedDTO item in localisations)
            {
                // Child cells line up with the parent columns: the full name goes under column 2,
                // the warehouse value under 3 and the localisation value under 6, while cells 1, 4
                // and 5 are blanked.
                expandedItem.Items[counter].SubItems[1].Text = String.Empty;
                expandedItem.Items[counter].SubItems[2].Text =  Convert.ToString(item.FullName);
                expandedItem.Items[counter].SubItems[3].Text = item.WarehouseValue.ToString();
                expandedItem.Items[counter].SubItems[4].Text = String.Empty;
                expandedItem.Items[counter].SubItems[5].Text = String.Empty;
                expandedItem.Items[counter].SubItems[6].Text = item.LocalisationValue.ToString();

                counter++;
                if(counter != localisations.Count())
                {
                    expandedItem.Items.Add(new ContainerListViewItem(""));
                }
            }
            clv.EndUpdate();
        }
        internal static int GetDoubleClickedPositionArticleId(ContainerListView clv)
        {
            ContainerListViewSelectedItemCollection selectedItems = clv.SelectedItems;
            // Single expects exactly one selected row. A row with a Tag is a parent row and gives
            // its own Id. A row without a Tag is taken as a child and gives its parent's Id. No
            // selection gives -1.
            if(selectedItems != null && selectedItems.Count > 0 && selectedItems.Single().Tag != null)
            {
                return selectedItems.Single().Id;
            }
            else if(selectedItems != null && selectedItems.Count > 0)
            {
                return selectedItems.Single().ParentItem.Id;
            }
            else
            {
                return -1;
            }

        }
        internal static int GetWarehouseNumber(ContainerListView clv, IWarehouseService warehouseService)
        {
            int warehouseNumber = 0;
            // Requires at least one selected row and reads its name cell (index 2). For example,
            // "Main / A1" splits to "Main", which is then looked up among the active warehouses.
            // Empty text or no match returns 0.
            string warehouseSelectedItem = clv.SelectedItems[0].SubItems[2].Text;
            if (!String.IsNullOrEmpty(warehouseSelectedItem))
            {
                string[] localisationName = warehouseSelectedItem.Split('/');
                WarehouseSimpleDTO warehouse = warehouseService.ReturnAllActiveWarehouses.FirstOrDefault(f => f.WarehouseName == localisationName[0].Trim());
                if (warehouse != null)
                {
                    warehouseNumber = warehouse.WarehouseNumber;
                }
            }

            return warehouseNumber;
        }
        internal static int[] GetChosenLocalisations(LocalisationStatusDTO loc)
        {
            int[] chosenLocs = null;
            // The prefix is the option minus its last character. For example, "A1*" selects every
            // key whose value starts with "A1".
            if (loc.SelectedOption.Contains('*'))
            {
                chosenLocs = loc.AllLocalisations
                                       .Where(w => w.Value.StartsWith(loc.SelectedOption.Substring(0, loc.SelectedOption.Length - 1)))
                                       .Select(s => s.Key)
                                       .ToArray();
            }
            else if (loc.AllLocalisations.ContainsValue(loc.SelectedOption))
            {
                // An exact value match yields a single-element array holding the first key with
                // that value.
                chosenLocs = new int[] { loc.AllLocalisations.FirstOrDefault(f => f.Value == loc.SelectedOption).Key };
            }
            // With no '*' and no exact match this stays null, not an empty array.
            return chosenLocs;
        }
        internal static void ClearItemsFromCollection(ComboBox col)
        {
            // DataSource is cleared first because WinForms does not allow Items to be changed
            // while a data source is bound.
            col.DataSource = null;
            col.Items.Clear();
        }
        /// <summary>
        /// Keeps localisations whose name part before the first '/' equals the selected warehouse.
        /// </summary>
        internal static LocalisationExpandedDTO[] FilterLocalisationBySelectedWarehouse(LocalisationExpandedDTO[] localisations, string selectedWarehouse)
        {
            // The comparison is exact after trimming, so "Main / A1" matches "Main" but not
            // "main".
            return localisations.Where(w => w.FullName.Split('/')[0].Trim() == selectedWarehouse).ToArray();
        }
    }
}
