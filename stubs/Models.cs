// Stand-in for the larger system's data models (SelroTro.Ogolne.Models and .Inventory):
// only the members that the program reads and writes.
namespace SelroTro.Ogolne.Models
{
    public class WarehouseSimpleDTO
    {
        public int WarehouseNumber { get; set; }
        public string WarehouseName { get; set; }
        /// <summary>
        /// "T" when the warehouse works with terminals, "N" otherwise.
        /// </summary>
        public string TerminalHandler { get; set; }
    }

    public class LocalisationDTO
    {
        public int Id { get; set; }
        public string WarehouseName { get; set; }
        public string LocalisationName { get; set; }
    }

    public class LocalisationExpandedDTO
    {
        /// <summary>
        /// "warehouse / localisation".
        /// </summary>
        public string FullName { get; set; }
        public double WarehouseValue { get; set; }
        public double LocalisationValue { get; set; }
    }

    public class LocalisationStatus
    {
        public int ArticleID { get; set; }
        public string Prefix { get; set; }
        public string Index { get; set; }
        public string Name { get; set; }
        public double WarehouseQty { get; set; }
        public double WZ { get; set; }
        public double RZ { get; set; }
        public double LocalisationQty { get; set; }
    }
}

namespace SelroTro.Ogolne.Models.Inventory
{
    public class InventoryVerificationBranch
    {
        public int BranchId { get; set; }
        public string BranchName { get; set; }
    }
}
