/*
 * Carries one verification request from the form: the chosen mode, the selected warehouse and
 * branch, the active warehouses the selection is looked up in, and localisations keyed by number.
 */
using SelroTro.Ogolne.Models;
using System.Collections.Generic;

namespace SelroTro.WeryfikacjaStanowLokalizacji.Models
{
    public class LocalisationStatusDTO
    {
        public OptionType Option { get; set; }
        public string SelectedOption { get; set; }
        public string SelectedWarehouse { get; set; }
        public List<WarehouseSimpleDTO> AllActiveWarehouses { get; set; }
        public Dictionary<int, string> AllLocalisations { get; set; }
        public int SelectedBranch { get; set; }
    }
}
