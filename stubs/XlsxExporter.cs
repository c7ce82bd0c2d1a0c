// Stand-in for the larger system's exporter (SelroTro.Ogolne.Exporters): writes the records to an
// .xlsx file; MiniExcel does the writing.
using MiniExcelLibs;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.Ogolne.Exporters
{
    public static class XlsxExporter
    {
        /// <summary>
        /// The headers of the first record make the header row, then one row a record, keeping as
        /// many of its values as there are headers.
        /// </summary>
        public static void Export(IEnumerable<IExportToXlsxModel> records, string path)
        {
            List<IExportToXlsxModel> list = records.ToList();
            List<string> headers = list.Count == 0 ? new List<string>() : list[0].GetHeadersToExportToXlsx().ToList();
            List<Dictionary<string, object>> rows = list
                .Select(r => headers.Zip(r.GetRowObjectsToExportToXlsx(), (header, value) => new { header, value }).ToDictionary(p => p.header, p => p.value))
                .ToList();
            MiniExcel.SaveAs(path, rows, overwriteFile: true);
        }
    }
}
