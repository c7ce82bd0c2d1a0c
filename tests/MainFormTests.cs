/*
 * Tests that drive the main window the way a user would. xUnit makes a new instance of the class
 * for each test, so each test gets a fresh form: it is shown in the constructor and disposed
 * afterwards. Each test picks a radio option, may type a localisation filter, and clicks verify.
 * It then checks the tree list rows, flattened to pipe-joined text, or the message label. The
 * tests cover filling the lists when the form opens, each kind of check, expanding rows, loading
 * an article on double-click, blocked documents and export to an xlsx file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MiniExcelLibs;
using SelroTro.Komponenty.TreeList;
using Xunit;

namespace SelroTro.WeryfikacjaStanowLokalizacji.Tests
{
    /// <summary>
    /// The jobs through the main window, over the stand-in database.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Created once per test instance, so no test sees rows, selections or columns left by
        /// another test.
        /// </summary>
        private readonly MainForm _form = new MainForm();

        public MainFormTests()
        {
            // The form must be shown before any control is read; ListsFilledOnOpening expects the
            // combo boxes to be filled by this point.
            _form.Show();
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        /// <summary>
        /// Flattens only the top-level items of the given collection, not their children. Sub-items
        /// with empty text still add separators, which is why localisation child rows begin with
        /// "||".
        /// </summary>
        private string[] Rows(ContainerListViewItemCollection items)
        {
            return items.Select(i => string.Join("|", i.SubItems.Select(s => s.Text))).ToArray();
        }

        /// <summary>
        /// The option is checked and the localisation text set before the click, because the verify
        /// handler reads both. The default empty localisation suits the options that ignore it.
        /// </summary>
        private void Verify(System.Windows.Forms.RadioButton option, string localisation = "")
        {
            option.Checked = true;
            _form.localisationComboBox.Text = localisation;
            _form.verifyButton.PerformClick();
        }

        [Fact]
        public void ListsFilledOnOpening()
        {
            Assert.Equal(new[] { "Centrala", "Oddział Kraków" }, _form.branchComboBox.Items.Cast<string>());
            Assert.Equal(new[] { "MAG1", "MAG2" }, _form.warehouseComboBox.Items.Cast<string>());
            Assert.Equal(new[] { "A-01", "A-02", "B-01" }, _form.localisationComboBox.Items.Cast<string>());
            Assert.Equal(7, _form.treeList.Columns.Count);
            // Changing the selected warehouse must rebuild the localisation list, so MAG2 offers
            // only its own entry.
            _form.warehouseComboBox.SelectedItem = "MAG2";
            Assert.Equal(new[] { "C-01" }, _form.localisationComboBox.Items.Cast<string>());
        }

        [Fact]
        public void WholeWarehouseCheckShowsInconsistentArticles()
        {
            Verify(_form.wholeWarehouseRadioButton);
            // Article rows come sorted by prefix, ARM before ELE. The empty label shows that no
            // blocking message was raised.
            Assert.Equal(new[] { "ARM|KRA-110|Kran łazienkowy|12|2|0|15", "ELE|KAB-001|Kabel 3x1,5|100|5|3|90" }, Rows(_form.treeList.Items));
            Assert.Equal("", _form.messageLabel.Text);
        }

        [Fact]
        public void LocalisationCheckByPrefix()
        {
            // "A*" matches A-01 and A-02 as a prefix, and only the ELE article is stocked there.
            Verify(_form.localisationRadioButton, "A*");
            Assert.Equal(new[] { "ELE" }, _form.treeList.Items.Select(i => i.SubItems[0].Text));
        }

        [Fact]
        public void ArticlesWithoutLocalisationsInSixColumns()
        {
            Verify(_form.articlesWithoutLocalisationsRadioButton);
            // This option drops the seventh column, the localisation total.
            Assert.Equal(6, _form.treeList.Columns.Count);
            Assert.Equal(new[] { "FAR|FAR-010|Farba biała 10 l|8|0|0" }, Rows(_form.treeList.Items));
        }

        [Fact]
        public void ExpandedRowShowsItsLocalisations()
        {
            Verify(_form.wholeWarehouseRadioButton);
            ContainerListViewItem article = _form.treeList.Items[1];
            // Expanding, collapsing and expanding again checks that children are not added twice;
            // exactly two localisation rows must remain.
            _form.treeList.Expand(article);
            _form.treeList.Collapse(article);
            _form.treeList.Expand(article);
            Assert.Equal(new[] { "||MAG1 / A-01|100|||60", "||MAG1 / A-02|100|||30" }, Rows(article.Items));
        }

        [Fact]
        public void DoubleClickLoadsArticle()
        {
            Verify(_form.wholeWarehouseRadioButton);
            ContainerListViewItem article = _form.treeList.Items[1];
            _form.treeList.Expand(article);
            // Selecting a localisation child, not the article row, still resolves to the parent
            // article KAB-001.
            article.Items[1].Selected = true;
            var loaded = _form.LoadDoubleClickedArticle();
            Assert.Equal("KAB-001", loaded.Indeks);
            Assert.Equal(1, loaded.Nr_magazynu);
            Assert.Equal(100, loaded.Stan);
        }

        [Fact]
        public void BlockedDocumentsStopTheCheck()
        {
            // With this branch selected, the check stops on blocked documents: a message is shown
            // and no rows are listed.
            _form.branchComboBox.SelectedItem = "Oddział Kraków";
            Verify(_form.wholeWarehouseRadioButton);
            Assert.Contains("zablokowane przez terminal", _form.messageLabel.Text);
            Assert.Empty(_form.treeList.Items);
        }

        [Fact]
        public void ExportWritesShownRowsWithHeaders()
        {
            Verify(_form.wholeWarehouseRadioButton);
            // Only the first article is expanded, so its single localisation row is exported
            // between the two article rows.
            _form.treeList.Expand(_form.treeList.Items[0]);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            _form.SaveToFile(path);
            // With the header flag set, the first sheet row becomes the dictionary keys. The file
            // is deleted before the asserts, so it is removed even when one fails.
            List<IDictionary<string, object>> rows = MiniExcel.Query(path, true).Cast<IDictionary<string, object>>().ToList();
            File.Delete(path);
            Assert.Equal("Prefiks|Indeks|Nazwa|Stan całkowity (Magazyn)|Stan WZ|Stan RZ|Stan całkowity (Lokalizacje)", string.Join("|", rows[0].Keys));
            // The unexpanded ELE row adds no child lines, so its unfilled child is not written.
            Assert.Equal(new[] { "ARM|KRA-110|Kran łazienkowy|12|2|0|15", "||MAG1 / B-01|12|0|0|15", "ELE|KAB-001|Kabel 3x1,5|100|5|3|90" },
                rows.Select(r => string.Join("|", r.Values)));
        }
    }
}
