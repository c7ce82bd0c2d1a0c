/*
 * Contract for supplying extra form choices: branch names as strings and the full branch records.
 */
using SelroTro.Ogolne.Models.Inventory;
using System.Collections.Generic;

namespace SelroTro.WeryfikacjaStanowLokalizacji.Abstract
{
    public interface IAdditionalFormOptions
    {
        List<string> BranchesName { get; }
        List<InventoryVerificationBranch> GetBranches();
    }
}
