// Stand-in for the larger system's data objects (SelroTro.ObiektyDanych): the contractor and the
// article, loaded from the stand-in database file. The article card is the larger system's own
// window; here a message box shows the loaded fields.
using SelroTro.Zwrotnica;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace SelroTro.ObiektyDanych
{
    public class CLKontrahent
    {
        public int Kontr_id { get; private set; }
        public int Nr_waluty { get; private set; }

        public static CLKontrahent ZaladujKontrahenta(int id)
        {
            XElement contractor = DatabaseFile.Load().Elements("Contractor").First(c => c.Int("Id") == id);
            return new CLKontrahent { Kontr_id = id, Nr_waluty = contractor.Int("Currency") };
        }
    }

    public class CLArtykul
    {
        public int Art_id { get; private set; }
        public string Indeks { get; private set; }
        public string Nazwa { get; private set; }
        public int Nr_magazynu { get; private set; }
        public double Stan { get; private set; }

        /// <summary>
        /// The contractor, currency and flag only matter to the larger system's prices.
        /// </summary>
        public static CLArtykul ZwrocArtykul(int articleId, int contractorId, int currencyNumber, bool flag, int warehouseNumber)
        {
            XElement db = DatabaseFile.Load();
            XElement article = db.Elements("Article").First(a => a.Int("Id") == articleId);
            return new CLArtykul
            {
                Art_id = articleId,
                Indeks = article.Text("Index"),
                Nazwa = article.Text("Name"),
                Nr_magazynu = warehouseNumber,
                Stan = DatabaseFile.WarehouseStock(db, articleId, warehouseNumber)
            };
        }

        public void PokazKarte()
        {
            MessageBox.Show(string.Format("{0} {1}\nMagazyn nr {2}, stan: {3}", Indeks, Nazwa, Nr_magazynu, Stan), "Karta artykułu");
        }
    }
}
