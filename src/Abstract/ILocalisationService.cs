/*
 * Contract for reading localisations: the full list, expanded records for one article (in one
 * variant limited to a named warehouse), and the names of a warehouse's localisations.
 */
using SelroTro.Ogolne.Models;
using System.Collections.Generic;

namespace SelroTro.WeryfikacjaStanowLokalizacji.Abstract
{
    public interface ILocalisationService
    {
        LocalisationDTO[] ReturnAllLocalisations { get; }
        LocalisationExpandedDTO[] GetLocalisationsBasedOnArticleID(int articleId,string warehouseName);
        LocalisationExpandedDTO[] GetExpandedLocalisationData(int articleId);
        List<string> ReturnLocalisationNames(string warehouseName);
    }
}
