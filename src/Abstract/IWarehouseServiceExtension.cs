/*
 * Adds a branch-scoped variant of the terminal-blocked documents check.
 */
namespace SelroTro.WeryfikacjaStanowLokalizacji.Abstract
{
    public interface IWarehouseServiceExtension
    {
        bool IsAnyDocumentsBlockedByTerminal(int branchId);
    }
}
