// Stand-in for the larger system's data access (SelroTro.Zwrotnica.ZWDostawa): every answer is
// computed from the stand-in database file Database.xml beside the program.
using SelroTro.Ogolne.Abstractions.Warehouse;
using SelroTro.Ogolne.Models;
using SelroTro.Ogolne.Models.Inventory;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SelroTro.Zwrotnica
{
    internal static class DatabaseFile
    {
        internal static XElement Load()
        {
            return XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database.xml"));
        }
        internal static int Int(this XElement e, string name) { return (int)e.Attribute(name); }
        internal static string Text(this XElement e, string name) { return (string)e.Attribute(name); }
        internal static double Qty(this XElement e) { return (double)e.Attribute("Qty"); }

        internal static double WarehouseStock(XElement db, int article, int warehouse)
        {
            return db.Elements("WarehouseStock").Where(s => s.Int("Article") == article && s.Int("Warehouse") == warehouse).Sum(s => s.Qty());
        }
    }

    public class ZWDostawa : IWarehouseStatus, ILocalisationStatus, IVerifyLocalisationStatus
    {
        private readonly XElement _db = DatabaseFile.Load();

        private IEnumerable<XElement> All(string name) { return _db.Elements(name); }
        private XElement Warehouse(string name) { return All("Warehouse").FirstOrDefault(w => w.Text("Name") == name); }
        private XElement Localisation(int id) { return All("Localisation").First(l => l.Int("Id") == id); }
        private string WarehouseName(int number) { return All("Warehouse").First(w => w.Int("Number") == number).Text("Name"); }

        /// <summary>
        /// Stock records of the localisations that belong to the warehouse.
        /// </summary>
        private IEnumerable<XElement> LocalisationStock(int warehouse)
        {
            return All("LocalisationStock").Where(s => Localisation(s.Int("Localisation")).Int("Warehouse") == warehouse);
        }

        public List<InventoryVerificationBranch> GetBranches()
        {
            return All("Branch").Select(b => new InventoryVerificationBranch { BranchId = b.Int("Id"), BranchName = b.Text("Name") }).ToList();
        }

        public IEnumerable<WarehouseSimpleDTO> ReturnAllActiveWarehouses()
        {
            return All("Warehouse").Where(w => w.Text("Active") == "T")
                .Select(w => new WarehouseSimpleDTO { WarehouseNumber = w.Int("Number"), WarehouseName = w.Text("Name"), TerminalHandler = w.Text("Terminal") }).ToList();
        }

        public bool IsAnyDocumentsBlockedByTerminal()
        {
            return All("Document").Any(d => d.Text("Blocked") == "T");
        }

        public bool IsAnyDocumentsFromBranchBlockedByTerminal(int branchId)
        {
            return All("Document").Any(d => d.Text("Blocked") == "T" && d.Int("Branch") == branchId);
        }

        public LocalisationDTO[] ReturnAllLocalisations()
        {
            return All("Localisation").Select(l => new LocalisationDTO { Id = l.Int("Id"), WarehouseName = WarehouseName(l.Int("Warehouse")), LocalisationName = l.Text("Name") }).ToArray();
        }

        public LocalisationExpandedDTO[] GetLocalisationsBasedOnArticleID(int articleId, string warehouseName)
        {
            return GetLocalisations(articleId, warehouseName);
        }

        public LocalisationExpandedDTO[] GetLocalisationsBasedOnArticle(int articleId)
        {
            return GetLocalisations(articleId, null);
        }

        /// <summary>
        /// The article's localisation stock records, in every warehouse when warehouseName is null.
        /// </summary>
        private LocalisationExpandedDTO[] GetLocalisations(int articleId, string warehouseName)
        {
            return (from s in All("LocalisationStock")
                    where s.Int("Article") == articleId
                    let l = Localisation(s.Int("Localisation"))
                    let warehouse = WarehouseName(l.Int("Warehouse"))
                    where warehouseName == null || warehouse == warehouseName
                    select new LocalisationExpandedDTO
                    {
                        FullName = warehouse + " / " + l.Text("Name"),
                        WarehouseValue = DatabaseFile.WarehouseStock(_db, articleId, l.Int("Warehouse")),
                        LocalisationValue = s.Qty()
                    }).ToArray();
        }

        public int[] GetArticlesForSelectedLocalisation(int[] localisations)
        {
            return All("LocalisationStock").Where(s => localisations.Contains(s.Int("Localisation"))).Select(s => s.Int("Article")).Distinct().ToArray();
        }

        /// <summary>
        /// Articles stored in the warehouse's localisations whose warehouse stock differs from the
        /// sum of their localisation stock.
        /// </summary>
        public IEnumerable<LocalisationStatus> GetInconsitedWarehouseDataBasedOnWarehouse(string warehouseName, int branchId)
        {
            XElement warehouse = Warehouse(warehouseName);
            if (warehouse == null)
            {
                return new List<LocalisationStatus>();
            }
            int number = warehouse.Int("Number");
            return LocalisationStock(number).GroupBy(s => s.Int("Article"))
                .Select(g => CreateStatus(g.Key, number, branchId, g.Sum(s => s.Qty())))
                .Where(s => s.WarehouseQty != s.LocalisationQty).ToList();
        }

        /// <summary>
        /// The inconsistent articles of the localisations' warehouses that are stored in those
        /// localisations.
        /// </summary>
        public IEnumerable<LocalisationStatus> GetInconsitedWarehouseDataBasedOnLocalisations(int[] localisations, int branchId)
        {
            int[] articles = GetArticlesForSelectedLocalisation(localisations);
            return localisations.Select(id => WarehouseName(Localisation(id).Int("Warehouse"))).Distinct()
                .SelectMany(w => GetInconsitedWarehouseDataBasedOnWarehouse(w, branchId))
                .Where(s => articles.Contains(s.ArticleID)).ToList();
        }

        /// <summary>
        /// Articles with stock in the warehouse and no stock record in any of its localisations.
        /// </summary>
        public List<LocalisationStatus> GetAllArticlesWithoutLocalisations(int branchId, string warehouseName)
        {
            XElement warehouse = Warehouse(warehouseName);
            if (warehouse == null)
            {
                return new List<LocalisationStatus>();
            }
            int number = warehouse.Int("Number");
            int[] stored = LocalisationStock(number).Select(s => s.Int("Article")).ToArray();
            return All("WarehouseStock").Where(s => s.Int("Warehouse") == number && s.Qty() != 0 && !stored.Contains(s.Int("Article")))
                .Select(s => CreateStatus(s.Int("Article"), number, branchId, 0)).ToList();
        }

        /// <summary>
        /// WZ and RZ are the sums of the branch's open documents of that type for the article in
        /// the warehouse.
        /// </summary>
        private LocalisationStatus CreateStatus(int articleId, int warehouse, int branchId, double localisationQty)
        {
            XElement article = All("Article").First(a => a.Int("Id") == articleId);
            IEnumerable<XElement> documents = All("Document").Where(d => d.Int("Branch") == branchId && d.Int("Warehouse") == warehouse && d.Int("Article") == articleId);
            return new LocalisationStatus
            {
                ArticleID = articleId,
                Prefix = article.Text("Prefix"),
                Index = article.Text("Index"),
                Name = article.Text("Name"),
                WarehouseQty = DatabaseFile.WarehouseStock(_db, articleId, warehouse),
                WZ = documents.Where(d => d.Text("Type") == "WZ").Sum(d => d.Qty()),
                RZ = documents.Where(d => d.Text("Type") == "RZ").Sum(d => d.Qty()),
                LocalisationQty = localisationQty
            };
        }
    }
}
