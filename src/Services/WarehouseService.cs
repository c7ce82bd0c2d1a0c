/*
 * Wraps a warehouse status source, caching its active warehouses at construction and answering
 * terminal-related queries from that snapshot or by direct delegation.
 */
using SelroTro.Ogolne.Abstractions.Warehouse;
using SelroTro.Ogolne.Models;
using SelroTro.WeryfikacjaStanowLokalizacji.Abstract;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.WeryfikacjaStanowLokalizacji.Services
{
    public class WarehouseService : IWarehouseService,IWarehouseServiceExtension
    {
        private readonly IWarehouseStatus _service;
        public List<WarehouseSimpleDTO> ReturnAllActiveWarehouses { get; private set; }
        public WarehouseService(IWarehouseStatus service)
        {
            _service = service;
            // Loaded once here into a new list; later changes in the source are not seen by this
            // instance.
            ReturnAllActiveWarehouses = _service.ReturnAllActiveWarehouses().ToList();
        }

        public List<string> ReturnWarehousesSupportedTerminals()
        {
            if(ReturnAllActiveWarehouses == null)
            {
                return new List<string>();
            }
            // Selects warehouses whose TerminalHandler equals "T" exactly; e.g. warehouse A with
            // "T" and B with any other value give ["A"].
            var terminals = ReturnAllActiveWarehouses.Where(w => w.TerminalHandler == "T");
            if(terminals == null)
            {
                return new List<string>();
            }
            return new List<string>(terminals.Select(s => s.WarehouseName));
        }

        public bool IsAnyDocumentsBlockedByTerminal()
        {
            return _service.IsAnyDocumentsBlockedByTerminal();
        }

        /// <summary>
        /// Branch-scoped check for the extension interface, forwarded to the source's per-branch
        /// query.
        /// </summary>
        public bool IsAnyDocumentsBlockedByTerminal(int branchId)
        {
            return _service.IsAnyDocumentsFromBranchBlockedByTerminal(branchId);
        }
    }
}
