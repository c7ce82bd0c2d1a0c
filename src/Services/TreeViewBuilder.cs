/*
 * Sets up and fills a tree-style list of article stock rows. FillDataToContainerListView writes
 * one parent row per status, sorted by prefix, with the article ID in Id and the status in Tag.
 * AddLocalisationPositionsIntoExpandedItem matches an expanded row back to its status by that Id,
 * then hands the localisation values to CollectionModification. Each parent row gets one blank
 * child, which becomes the first localisation row when the values are written.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne.Models;
using SelroTro.WeryfikacjaStanowLokalizacji.Utilities;
using SelroTro.WeryfikacjaStanowLokalizacji.Models;

namespace SelroTro.WeryfikacjaStanowLokalizacji.Services
{
    public class TreeViewBuilder
    {
        public void GenerateColumns(ContainerListView clv)
        {
            // Column order fixes the sub-item positions used everywhere else: 0 Prefix, 1 Index, 2
            // Name, 3 WarehouseQty, 4 WZ, 5 RZ and 6 LocalisationQty.
            clv.Columns.Add("Prefiks", 70, ContentAlignment.MiddleLeft).SortDataType = SortDataType.OriginalText;
            clv.Columns.Add("Indeks", 80, ContentAlignment.MiddleLeft).SortDataType = SortDataType.OriginalText;
            clv.Columns.Add("Nazwa", 140, ContentAlignment.MiddleLeft).SortDataType = SortDataType.OriginalText;
            clv.Columns.Add("Stan całkowity (Magazyn)", 150, ContentAlignment.MiddleCenter).SortDataType = SortDataType.OriginalText;
            clv.Columns.Add("Stan WZ", 70, ContentAlignment.MiddleCenter).SortDataType = SortDataType.OriginalText;
            clv.Columns.Add("Stan RZ", 70, ContentAlignment.MiddleCenter).SortDataType = SortDataType.OriginalText;
            clv.Columns.Add("Stan całkowity (Lokalizacje)", 160, ContentAlignment.MiddleCenter).SortDataType = SortDataType.OriginalText;
        }
        public void FillDataToContainerListView(ContainerListView clv, List<LocalisationStatus> ls, bool isArticleWithoutLocalisations = false)
        {
            if (clv == null || ls == null) { return; }

            // Without localisations the seventh column (index 6) is removed. Otherwise it is
            // re-added if an earlier call removed it, so the column count moves between six and
            // seven across calls.
            if (isArticleWithoutLocalisations) 
            { 
                if (clv.Columns.Count > 6)
                {
                    clv.Columns.RemoveAt(6); 
                }
            }
            else if (clv.Columns.Count == 6) 
            {
                clv.Columns.Add("Stan całkowity (Lokalizacje)", 160, ContentAlignment.MiddleCenter).SortDataType = SortDataType.OriginalText;
            }
            
            // All rows from the previous fill are removed inside the BeginUpdate/EndUpdate bracket
            // before the new rows are added.
            clv.BeginUpdate();
            clv.Items.Clear();

            // Sorting builds a new list and assigns it to the local parameter, so the caller's
            // list keeps its own order.
            ls = SortResult(ls);

            foreach(LocalisationStatus item in ls) 
            {
                ContainerListViewItem c = clv.Items.Add(item.Prefix);
                c.Tag = item;
                // Id carries the article ID, which expansion and double-click handling use to map
                // a row back to its article.
                c.Id = item.ArticleID;
                c.SubItems[1].Text = item.Index;
                c.SubItems[2].Text = item.Name;
                c.SubItems[3].Text = System.Convert.ToString(item.WarehouseQty);
                c.SubItems[4].Text = System.Convert.ToString(item.WZ);
                c.SubItems[5].Text = System.Convert.ToString(item.RZ);
                // The localisation cell and the blank child are added only when column 6 exists,
                // so rows in the no-localisation view have no children.
                if (!isArticleWithoutLocalisations)
                {
                    c.SubItems[6].Text = System.Convert.ToString(item.LocalisationQty);
                    c.Items.Add(new ContainerListViewItem(string.Empty));
                }
            }

            clv.EndUpdate();
        }
        private List<LocalisationStatus> SortResult(List<LocalisationStatus> ls)
        {
            // OrderBy is a stable sort, so statuses with equal prefixes keep their input order.
            return ls.OrderBy(o => o.Prefix).ToList();
        }
        internal void AddLocalisationPositionsIntoExpandedItem(ContainerListView clv, int expandedIndex, LocalisationExpandedDTO[] localisations, List<LocalisationStatus> ls)
        {
            // Nothing changes when the index is -1 (as returned by GetExpandedItemIndex for no
            // match), or when there are no localisations or no status rows.
            if(clv == null || expandedIndex == -1 || localisations == null || localisations.Count() == 0 || ls == null || ls.Count() == 0) { return; }
            ContainerListViewItem expandedItem = clv.Items[expandedIndex];
            // An expanded row whose Id matches no status is left untouched.
            LocalisationStatus element = ls.FirstOrDefault(f => f.ArticleID == expandedItem.Id); 

            if(element == null) { return; }

            CollectionModification.AddLocalisationsToExpandedItem(clv, localisations, expandedItem);
        }
        internal void ClearRows(ContainerListView clv)
        {
            clv.BeginUpdate();
            clv.Items.Clear();
            clv.EndUpdate();
        }
    }
}
