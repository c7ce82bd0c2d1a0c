/*
 * Turns a verification request into a list of article status rows by delegating to two injected
 * data sources. GetLocalisationStatus switches on the requested mode. The whole-warehouse and
 * articles-without-localisation modes first require the selected warehouse to be marked for
 * terminals. The localisation mode queries the whole warehouse and then keeps only rows whose
 * article appears in the chosen localisations. Every path returns a list, empty when nothing
 * applies, and sets the out comment, which is non-empty only when the warehouse exists but is not
 * marked for terminals.
 */
using SelroTro.Ogolne.Abstractions.Warehouse;
using SelroTro.Ogolne.Models;
using SelroTro.WeryfikacjaStanowLokalizacji.Abstract;
using SelroTro.WeryfikacjaStanowLokalizacji.Models;
using SelroTro.WeryfikacjaStanowLokalizacji.Utilities;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.WeryfikacjaStanowLokalizacji.Services
{
    public class VerifyLocalisationStatusService : IVerifyLocalisationStatusService
    {
        /// <summary>
        /// Source of the warehouse-wide, localisation-based and without-localisation queries.
        /// </summary>
        private readonly IVerifyLocalisationStatus _service;
        /// <summary>
        /// Used only to map chosen localisation ids to the article ids stored in them.
        /// </summary>
        private readonly ILocalisationStatus _localisationService;

        public VerifyLocalisationStatusService(IVerifyLocalisationStatus service, ILocalisationStatus localisationService)
        {
            _service = service;
            _localisationService = localisationService;
        }

        public List<LocalisationStatus> GetAllIncorectlyStoredArticles(int[] localisations,int selectedBranch)
        {
            var result = GetInconsitedWarehouseDataBasedOnLocalisations(localisations, selectedBranch);
            // An empty query result is replaced by a fresh empty list, so callers get an empty
            // list either way.
            if(!result.Any())
            {
                return new List<LocalisationStatus>();
            }
            return result;

        }

        private List<LocalisationStatus> GetInconsitedWarehouseDataBasedOnLocalisations(int[] localisations,int selectedBranch)
        {
            return _service.GetInconsitedWarehouseDataBasedOnLocalisations(localisations, selectedBranch).ToList();
        }

        public List<LocalisationStatus> GetAllIncorectlyStoredArticles(string selectedWarehouse,int selectedBranch)
        {
            return _service.GetInconsitedWarehouseDataBasedOnWarehouse(selectedWarehouse, selectedBranch).ToList();

        }

        public List<LocalisationStatus> GetLocalisationStatus(LocalisationStatusDTO loc,out string comment)
        {
            var localisationStatuses = new List<LocalisationStatus>();
            // Assigned up front so the out parameter is set on every return path, including the
            // early exit below.
            comment = "";
            // A null request, or one with no localisations, yields an empty list for every mode,
            // even modes that do not use localisations.
            if(loc == null || !loc.AllLocalisations.Any())
            {
                return localisationStatuses;
            }


            switch (loc.Option)
            {
                case OptionType.WholeWarehouseVerification:
                    // Matches by exact, case-sensitive name; an unknown warehouse gives an empty
                    // result with an empty comment.
                    WarehouseSimpleDTO selectedWarehouse = loc.AllActiveWarehouses.FirstOrDefault(f => f.WarehouseName == loc.SelectedWarehouse);
                    if(selectedWarehouse != null)
                    {
                        if(selectedWarehouse.TerminalHandler == "T")
                        {
                            comment = string.Empty;
                            return GetAllIncorectlyStoredArticles(loc.SelectedWarehouse,loc.SelectedBranch);
                        }
                        else
                        {
                            comment = "Wskazany magazyn nie obsługuje terminali.";
                            return localisationStatuses;
                        }
                    }
                    else
                    {
                        comment = "";
                        return localisationStatuses;
                    }
                case OptionType.Localisation:
                    var chosenLocalisations = GetChosenLocalisations(loc);
                    if(chosenLocalisations != null && chosenLocalisations.Any())
                    {
                        comment = string.Empty;
                        // Queries the whole selected warehouse rather than the id-based overload,
                        // then narrows the rows; unlike the other modes, no terminal check is made
                        // here.
                        var result = GetAllIncorectlyStoredArticles(loc.SelectedWarehouse,loc.SelectedBranch);
                        result = FilterResultByChosenLocalisation(result, chosenLocalisations);
                        return result;
                    }
                    // When no localisations are chosen, control leaves the switch and returns the
                    // empty list with an empty comment.
                    break;
                case OptionType.None:
                    return localisationStatuses;
                case OptionType.ArticlesWithoutLocalisations:
                    selectedWarehouse = loc.AllActiveWarehouses.FirstOrDefault(f => f.WarehouseName == loc.SelectedWarehouse);
                    if(selectedWarehouse != null)
                    {
                        if(selectedWarehouse.TerminalHandler == "T")
                        {
                            comment = string.Empty;
                            return GetAllArticlesWithoutLocalisations(loc.SelectedWarehouse,loc.SelectedBranch);
                        }
                        else
                        {
                            // Control leaves the switch, so this message accompanies an empty
                            // list; an unknown warehouse leaves the comment empty.
                            comment = "Wskazany magazyn nie obsługuje terminali.";
                        }
                    }
                    break;
                default:
                    return localisationStatuses;
            }
            return localisationStatuses;

        }

        private List<LocalisationStatus> GetAllArticlesWithoutLocalisations(string selectedWarehouse,int selectedBranch)
        {
            // The underlying query takes the branch first and the warehouse second, the reverse of
            // this method's parameters.
            return _service.GetAllArticlesWithoutLocalisations(selectedBranch, selectedWarehouse);
        }

        private List<LocalisationStatus> FilterResultByChosenLocalisation(List<LocalisationStatus> raw, int[] localisations)
        {
            var articles = _localisationService.GetArticlesForSelectedLocalisation(localisations);
            // Keeps rows whose ArticleID appears in the fetched ids, scanning the ids for each
            // row; e.g. rows for articles 5, 7 and 9 with ids {7} leave only the row for 7.
            return raw.Where(w => articles.Any(a => a == w.ArticleID)).ToList();
        }


        private int[] GetChosenLocalisations(LocalisationStatusDTO loc)
        {
            return CollectionModification.GetChosenLocalisations(loc);
        }
    }
}
