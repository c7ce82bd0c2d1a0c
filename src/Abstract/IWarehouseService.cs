/*
 * Contract exposing active warehouses, the names of those flagged for terminals, and whether any
 * documents are blocked by a terminal.
 */
using SelroTro.Ogolne.Models;
using System.Collections.Generic;

namespace SelroTro.WeryfikacjaStanowLokalizacji.Abstract
{
    public interface IWarehouseService
    {
        List<WarehouseSimpleDTO> ReturnAllActiveWarehouses { get; }
        List<string> ReturnWarehousesSupportedTerminals();
        bool IsAnyDocumentsBlockedByTerminal();
    }
}
