/*
 * Contract for listing incorrectly stored articles by warehouse name or by localisation ids within
 * a branch, plus a request-driven variant that returns a message through an out parameter.
 */
using SelroTro.Ogolne.Models;
using SelroTro.WeryfikacjaStanowLokalizacji.Models;
using System.Collections.Generic;

namespace SelroTro.WeryfikacjaStanowLokalizacji.Abstract
{
    public interface IVerifyLocalisationStatusService
    {
        List<LocalisationStatus> GetAllIncorectlyStoredArticles(string selectedWarehouse,int selectedBranch);
        List<LocalisationStatus> GetAllIncorectlyStoredArticles(int[] localisations,int selectedBranch);
        List<LocalisationStatus> GetLocalisationStatus(LocalisationStatusDTO loc,out string comment);
    }
}
