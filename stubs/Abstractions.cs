// Stand-in for the larger system's warehouse abstractions (SelroTro.Ogolne.Abstractions.Warehouse)
// and its export model (SelroTro.Ogolne.Exporters): the members that the program calls.
using SelroTro.Ogolne.Models;
using System.Collections.Generic;

namespace SelroTro.Ogolne.Abstractions.Warehouse
{
    public interface IWarehouseStatus
    {
        /// <summary>
        /// Only the active warehouses.
        /// </summary>
        IEnumerable<WarehouseSimpleDTO> ReturnAllActiveWarehouses();
        bool IsAnyDocumentsBlockedByTerminal();
        bool IsAnyDocumentsFromBranchBlockedByTerminal(int branchId);
    }

    public interface ILocalisationStatus
    {
        LocalisationDTO[] ReturnAllLocalisations();
        LocalisationExpandedDTO[] GetLocalisationsBasedOnArticleID(int articleId, string warehouseName);
        LocalisationExpandedDTO[] GetLocalisationsBasedOnArticle(int articleId);
        /// <summary>
        /// Ids of the articles stored in any of the given localisations.
        /// </summary>
        int[] GetArticlesForSelectedLocalisation(int[] localisations);
    }

    public interface IVerifyLocalisationStatus
    {
        IEnumerable<LocalisationStatus> GetInconsitedWarehouseDataBasedOnWarehouse(string warehouseName, int branchId);
        IEnumerable<LocalisationStatus> GetInconsitedWarehouseDataBasedOnLocalisations(int[] localisations, int branchId);
        List<LocalisationStatus> GetAllArticlesWithoutLocalisations(int branchId, string warehouseName);
    }
}

namespace SelroTro.Ogolne.Exporters
{
    /// <summary>
    /// One spreadsheet row with the headers of its sheet.
    /// </summary>
    public interface IExportToXlsxModel
    {
        IEnumerable<string> GetHeadersToExportToXlsx();
        IEnumerable<object> GetRowObjectsToExportToXlsx();
    }
}
