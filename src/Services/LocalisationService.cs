/*
 * Wraps an ILocalisationStatus source. The full localisation list is read once in the constructor
 * and filtered in memory by warehouse. The two article lookups go to the source on every call.
 */
using SelroTro.Ogolne.Abstractions.Warehouse;
using SelroTro.Ogolne.Models;
using SelroTro.WeryfikacjaStanowLokalizacji.Abstract;
using SelroTro.Zwrotnica;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.WeryfikacjaStanowLokalizacji.Services
{
    public class LocalisationService : ILocalisationService
    {
        private readonly ILocalisationStatus _service;
        public LocalisationDTO[] ReturnAllLocalisations { get; private set; }
        public LocalisationService(ILocalisationStatus service)
        {
            _service = service;
            // The snapshot is taken only here, and ReturnLocalisationNames never reloads it, so
            // localisations added later are not listed by this instance.
            ReturnAllLocalisations = _service.ReturnAllLocalisations();
        }
        public List<string> ReturnLocalisationNames(string warehouseName)
        {
            if(ReturnAllLocalisations == null)
            {
                return new List<string>();
            }

            // The warehouse name must match exactly and case-sensitively. For example, with
            // localisations in warehouses "A" and "B" and the argument "A", only the names from
            // "A" are returned, in array order.
            IEnumerable<string> localisationName = ReturnAllLocalisations.Where(w => w.WarehouseName == warehouseName)
                                                                     .Select(s => s.LocalisationName);
            if(localisationName == null)
            {
                return new List<string>();
            }

            return localisationName.ToList();
        }
        public LocalisationExpandedDTO[] GetLocalisationsBasedOnArticleID(int id,string warehouseName)
        {
            return _service.GetLocalisationsBasedOnArticleID(id, warehouseName);
        }
        /// <summary>
        /// Unlike GetLocalisationsBasedOnArticleID, no warehouse name is passed, so the source gets
        /// no warehouse filter.
        /// </summary>
        public LocalisationExpandedDTO[] GetExpandedLocalisationData(int articleId)
        {
            return _service.GetLocalisationsBasedOnArticle(articleId);
        }
    }
}
