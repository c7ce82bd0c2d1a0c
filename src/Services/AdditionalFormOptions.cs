/*
 * Loads the branch list once, in the constructor, and keeps it for the object's lifetime.
 * GetBranches returns that stored list, and BranchesName holds the branch names in the same order.
 */
using SelroTro.Ogolne.Models.Inventory;
using SelroTro.WeryfikacjaStanowLokalizacji.Abstract;
using SelroTro.Zwrotnica;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.WeryfikacjaStanowLokalizacji.Services
{
    public class AdditionalFormOptions : IAdditionalFormOptions
    {
        private readonly ZWDostawa _service;
        private readonly List<InventoryVerificationBranch> AllBranches;
        public List<string> BranchesName { get; }
        public AdditionalFormOptions()
        {
            _service = new ZWDostawa();
            AllBranches = _service.GetBranches();
            // Names keep the branch order, so the name at a given position belongs to the branch
            // at that position in GetBranches.
            BranchesName = AllBranches.Select(s => s.BranchName).ToList();
        }
        public List<InventoryVerificationBranch> GetBranches()
        {
            return AllBranches;
        }
    }
}
