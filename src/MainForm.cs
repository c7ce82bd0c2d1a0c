using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne.Exporters;
using SelroTro.Ogolne.Models;
using SelroTro.WeryfikacjaStanowLokalizacji.Abstract;
using SelroTro.WeryfikacjaStanowLokalizacji.Models;
using SelroTro.WeryfikacjaStanowLokalizacji.Services;
using SelroTro.WeryfikacjaStanowLokalizacji.Utilities;
using SelroTro.Zwrotnica;

namespace SelroTro.WeryfikacjaStanowLokalizacji
{
    /// <summary>
    /// The main window: the filters, the check and the article tree. Messages for the user go to
    /// messageLabel.
    /// </summary>
    public partial class MainForm : Form
    {
        private readonly WarehouseService _warehouseService;
        private readonly ILocalisationService _localisationService;
        private readonly IVerifyLocalisationStatusService _verifyService;
        private readonly IAdditionalFormOptions _additionalOptions;
        private readonly TreeViewBuilder _treeViewBuilder;
        /// <summary>
        /// The rows of the last check, read by the expand handler.
        /// </summary>
        private List<LocalisationStatus> _rows = new List<LocalisationStatus>();

        /// <summary>
        /// One ZWDostawa instance serves every service, and the verify service gets it for both of
        /// its parameters.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            ZWDostawa dataAccess = new ZWDostawa();
            _warehouseService = new WarehouseService(dataAccess);
            _localisationService = new LocalisationService(dataAccess);
            _verifyService = new VerifyLocalisationStatusService(dataAccess, dataAccess);
            _additionalOptions = new AdditionalFormOptions();
            _treeViewBuilder = new TreeViewBuilder();

            // The columns are created before any rows exist, so that each filled row has columns
            // to go into.
            _treeViewBuilder.GenerateColumns(treeList);
            branchComboBox.DataSource = _additionalOptions.BranchesName;
            warehouseComboBox.DataSource = _warehouseService.ReturnWarehousesSupportedTerminals();
            // Fills the localisation list for the warehouse the combo shows after its binding
            // above.
            FillLocalisations();
        }

        private void FillLocalisations()
        {
            CollectionModification.ClearItemsFromCollection(localisationComboBox);
            localisationComboBox.DataSource = _localisationService.ReturnLocalisationNames(warehouseComboBox.Text);
        }

        /// <summary>
        /// Returns None when no button is checked. The designer checks none of them.
        /// </summary>
        private OptionType SelectedOption()
        {
            if (wholeWarehouseRadioButton.Checked) { return OptionType.WholeWarehouseVerification; }
            if (localisationRadioButton.Checked) { return OptionType.Localisation; }
            if (articlesWithoutLocalisationsRadioButton.Checked) { return OptionType.ArticlesWithoutLocalisations; }
            return OptionType.None;
        }

        private void WarehouseComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillLocalisations();
            _treeViewBuilder.ClearRows(treeList);
        }

        /// <summary>
        /// Wired to the branch combo and the three option buttons, so the tree never shows results
        /// for other filters than the current ones. Switching buttons raises CheckedChanged twice,
        /// which only clears twice.
        /// </summary>
        private void Selection_Changed(object sender, EventArgs e)
        {
            _treeViewBuilder.ClearRows(treeList);
        }

        private void VerifyButton_Click(object sender, EventArgs e)
        {
            int branchId = ObjectInstanceCreator.ChooseSelectedCompanyBranch(_additionalOptions, branchComboBox.Text);
            // The block check comes before anything is read. A blocked branch leaves the tree
            // empty.
            if (_warehouseService.IsAnyDocumentsBlockedByTerminal(branchId))
            {
                messageLabel.Text = "Dokumenty oddziału są zablokowane przez terminal. Weryfikacja przerwana.";
                _treeViewBuilder.ClearRows(treeList);
                return;
            }
            LocalisationStatusDTO loc = new LocalisationStatusDTO
            {
                Option = SelectedOption(),
                SelectedOption = localisationComboBox.Text,
                SelectedWarehouse = warehouseComboBox.Text,
                AllActiveWarehouses = _warehouseService.ReturnAllActiveWarehouses,
                AllLocalisations = _localisationService.ReturnAllLocalisations.ToDictionary(k => k.Id, v => v.LocalisationName),
                SelectedBranch = branchId
            };
            string comment;
            _rows = _verifyService.GetLocalisationStatus(loc, out comment);
            // Replaces any earlier message, a block message included.
            messageLabel.Text = comment;
            // The last argument is true only for the articles-without-localisations option.
            _treeViewBuilder.FillDataToContainerListView(treeList, _rows, loc.Option == OptionType.ArticlesWithoutLocalisations);
        }

        /// <summary>
        /// The localisations are read anew on each expand, in place of the rows shown before.
        /// </summary>
        private void TreeList_BeforeExpand(object sender, ContainerListViewEventArgs e)
        {
            int index = CollectionModification.GetExpandedItemIndex(treeList, e);
            // -1: the expanded row was not found, and its children stay as they are.
            if (index == -1) { return; }
            e.Item.Items.Clear();
            e.Item.Items.Add(new ContainerListViewItem(string.Empty));
            LocalisationExpandedDTO[] localisations = _localisationService.GetExpandedLocalisationData(e.Item.Id);
            // The warehouse comes from the combo at expand time. Changing the warehouse clears the
            // tree, so it still matches the check that filled the rows.
            localisations = CollectionModification.FilterLocalisationBySelectedWarehouse(localisations, warehouseComboBox.Text);
            _treeViewBuilder.AddLocalisationPositionsIntoExpandedItem(treeList, index, localisations, _rows);
        }

        private void TreeList_DoubleClick(object sender, EventArgs e)
        {
            // Nothing opens when no row is selected.
            LoadDoubleClickedArticle()?.PokazKarte();
        }

        /// <summary>
        /// The article of the selected row, or null when no row is selected.
        /// </summary>
        internal CLArtykul LoadDoubleClickedArticle()
        {
            int articleId = CollectionModification.GetDoubleClickedPositionArticleId(treeList);
            if (articleId == -1) { return null; }
            return ObjectInstanceCreator.GenerateArticle(treeList, articleId, _warehouseService, warehouseComboBox.Text);
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // The filter is "description|pattern". DefaultExt is added when the typed name has no
            // extension.
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Plik Excel (*.xlsx)|*.xlsx", DefaultExt = "xlsx" })
            {
                // Cancelling writes nothing.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SaveToFile(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Writes the shown rows, opened localisations included, with the column headers.
        /// </summary>
        internal void SaveToFile(string path)
        {
            XlsxExporter.Export(ObjectInstanceCreator.CreateSaveToResultObject(treeList), path);
        }
    }
}
