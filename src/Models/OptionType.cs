/*
 * Verification modes; None makes the status service return an empty result.
 */
namespace SelroTro.WeryfikacjaStanowLokalizacji.Models
{
    public enum OptionType
    {
        None,WholeWarehouseVerification,Localisation,ArticlesWithoutLocalisations
    }
}
