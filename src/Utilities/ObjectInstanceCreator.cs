/*
 * Builds objects from the list view and form options. GenerateArticle resolves a warehouse number
 * and loads an article record through CLArtykul. CreateSaveToResultObject flattens every parent
 * row and its filled child rows into SaveResultToFile items that share the grid's column headers.
 * Numeric cells are parsed back from their text, and missing or unparsable cells become 0.
 * SaveResultToFile supplies the headers and a fixed seven-value row for XLSX export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne.Models;
using SelroTro.WeryfikacjaStanowLokalizacji.Abstract;
using SelroTro.Ogolne.Exporters;
namespace SelroTro.WeryfikacjaStanowLokalizacji.Utilities
{
    internal static class ObjectInstanceCreator
    {
        public static CLArtykul GenerateArticle(ContainerListView clv, int articleID, IWarehouseService warehouseService, string selectedItem)
        {
            // Kontr_id and Nr_waluty from the record loaded by CLKontrahent.ZaladujKontrahenta(1)
            // are passed to CLArtykul.ZwrocArtykul.
            CLKontrahent ko = CLKontrahent.ZaladujKontrahenta(1);
            int warehouseNumber= 0;

            // The selected item is first tried as an exact active warehouse name. If it matches
            // none, the number comes from the selected row's name cell, and it stays 0 when that
            // lookup fails too.
            IEnumerable<WarehouseSimpleDTO> warehouses = warehouseService.ReturnAllActiveWarehouses.Where(w => w.WarehouseName == selectedItem);
            if (warehouses != null && warehouses.Count() > 0)
            {
                warehouseNumber = warehouses.First().WarehouseNumber;
            }
            else
            {
                warehouseNumber = CollectionModification.GetWarehouseNumber(clv, warehouseService);
            }

            return CLArtykul.ZwrocArtykul(articleID, ko.Kontr_id, ko.Nr_waluty, false, warehouseNumber);
        }
        public static IEnumerable<SaveResultToFile> CreateSaveToResultObject(ContainerListView clv)
        {
            // One export object is created per flattened row, and every object receives the same
            // headers list instance.
            List<SaveResultToFile> results = new List<SaveResultToFile>();

            List<string> headers = GetHeaders(clv);
            List<LocalisationStatus> rows = GetRows(clv);
            
            foreach(LocalisationStatus row in rows)
            {
                results.Add(new SaveResultToFile(headers, row));
            }

            return results;
        }
        /// <summary>
        /// Filled child rows are exported; the blank placeholder added by the builder holds only its
        /// own text, so it is skipped.
        /// </summary>
        private static List<LocalisationStatus> GetRows(ContainerListView clv)
        {
            List<LocalisationStatus> res = new List<LocalisationStatus>();

            // Each parent is emitted before its children, in display order, so the export keeps
            // the tree order. Only top-level rows and their direct children are visited.
            foreach (ContainerListViewItem item in clv.Items)
            {
                res.Add(CreateLocalisationStatusFromContainerListViewItem(item));
                if (item.Items.Count > 0)
                {
                    foreach (ContainerListViewItem itemChild in item.Items)
                    {
                        if(itemChild.SubItems.Count > 1)
                        {
                            res.Add(CreateLocalisationStatusFromContainerListViewItem(itemChild));
                        }
                    }
                }
            }
            return res;
        }
        private static LocalisationStatus CreateLocalisationStatusFromContainerListViewItem(ContainerListViewItem item)
        {
            // Cells are read by column position. Cells 0 to 2 are indexed directly, so every row
            // needs at least three sub-items, while cells 3 to 6 may be absent. ArticleID is left
            // at its default, and the exported values do not include it.
            return new LocalisationStatus
            {
                Prefix = item.SubItems[0].Text,
                Index = item.SubItems[1].Text,
                Name = item.SubItems[2].Text,
                WarehouseQty = TryGetValueFromCollection(item.SubItems, 3),
                WZ = TryGetValueFromCollection(item.SubItems, 4),
                RZ = TryGetValueFromCollection(item.SubItems, 5),
                LocalisationQty = TryGetValueFromCollection(item.SubItems, 6)
            };
        }
        private static double TryGetValueFromCollection(ContainerListViewSubItemCollection collection,int index)
        {
            double res;
            // A missing cell and text that double.TryParse rejects both give 0: "" gives 0 and
            // "15" gives 15. Parsing uses the current culture, the same culture used by the
            // Convert.ToString and ToString calls that wrote the cells.
            if (collection.Count > index && double.TryParse(collection[index].Text, out res))
            {
                return res;
            }
            return 0;
        }
        private static List<string> GetHeaders(ContainerListView clv)
        {
            List<string> header = new List<string>();

            // Headers follow column order, so there are six or seven of them depending on whether
            // FillDataToContainerListView left the localisation column in place.
            if (clv == null || clv.Columns.Count == 0)
            {
                return new List<string>();
            }

            foreach (ContainerListViewColumnHeader column in clv.Columns)
            {
                header.Add(column.Text);
            }

            return header;
        }
        public static int ChooseSelectedCompanyBranch(IAdditionalFormOptions additionalOptions, string selectedBranch)
        {
            // First throws InvalidOperationException when no branch has that exact name. When
            // names repeat, the first branch in load order wins.
            return additionalOptions.GetBranches().First(f => f.BranchName == selectedBranch).BranchId;
        }
    }
    public class SaveResultToFile : IExportToXlsxModel
    {
        public string Index;
        public string Prefix;
        public string Name;
        public double WarehouseQty;
        public double WZ;
        public double RZ;
        public double LocalisationQty;

        /// <summary>
        /// This is the grid's header list captured at export time; it is returned as-is for the
        /// sheet's header row.
        /// </summary>
        private readonly List<string> Headers;
        public int ArticleID;

        public SaveResultToFile(List<String> headers,LocalisationStatus locStatus)
        {
            Index = locStatus.Index;
            Prefix = locStatus.Prefix;
            Name = locStatus.Name;
            WarehouseQty = locStatus.WarehouseQty;
            WZ = locStatus.WZ;
            RZ = locStatus.RZ;
            LocalisationQty = locStatus.LocalisationQty;
            ArticleID = locStatus.ArticleID;
            Headers = headers;
        }

        public IEnumerable<string> GetHeadersToExportToXlsx()
        {
            return Headers;
        }

        public IEnumerable<object> GetRowObjectsToExportToXlsx()
        {
            // Values are in grid column order, starting with Prefix, so with all seven columns
            // shown each value lines up with the header at the same position.
            return new List<object>
            {
                Prefix,
                Index,
                Name,
                WarehouseQty,
                WZ,
                RZ,
                LocalisationQty
            };
        }
    }
}
