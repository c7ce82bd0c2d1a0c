/*
 * Tests the services, the tree builder and the collection helpers directly, without the form. One
 * data object serves every service in a test and is passed as both arguments of the verification
 * service. Dto builds a request from the active warehouses and an id-to-name map of localisations,
 * with branch 1 fixed. The assembly attribute below makes every test in the assembly, including
 * the form tests, run one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne.Models;
using SelroTro.WeryfikacjaStanowLokalizacji.Models;
using SelroTro.WeryfikacjaStanowLokalizacji.Services;
using SelroTro.WeryfikacjaStanowLokalizacji.Utilities;
using SelroTro.Zwrotnica;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelroTro.WeryfikacjaStanowLokalizacji.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// Created per test instance and shared by every service the test builds.
        /// </summary>
        private readonly ZWDostawa _data = new ZWDostawa();

        /// <summary>
        /// The localisation text goes into SelectedOption. ToDictionary would throw if two
        /// localisations had the same Id.
        /// </summary>
        private LocalisationStatusDTO Dto(OptionType option, string warehouse, string localisation = "")
        {
            return new LocalisationStatusDTO
            {
                Option = option,
                SelectedOption = localisation,
                SelectedWarehouse = warehouse,
                AllActiveWarehouses = new WarehouseService(_data).ReturnAllActiveWarehouses,
                AllLocalisations = new LocalisationService(_data).ReturnAllLocalisations.ToDictionary(k => k.Id, v => v.LocalisationName),
                SelectedBranch = 1
            };
        }

        /// <summary>
        /// Returns the matching rows, with any user message in comment.
        /// </summary>
        private List<LocalisationStatus> Check(LocalisationStatusDTO dto, out string comment)
        {
            return new VerifyLocalisationStatusService(_data, _data).GetLocalisationStatus(dto, out comment);
        }

        /// <summary>
        /// Both options give an empty list plus the same message for MAG3.
        /// </summary>
        [Theory]
        [InlineData(OptionType.WholeWarehouseVerification)]
        [InlineData(OptionType.ArticlesWithoutLocalisations)]
        public void WarehouseWithoutTerminalsGivesMessage(OptionType option)
        {
            string comment;
            Assert.Empty(Check(Dto(option, "MAG3"), out comment));
            Assert.Equal("Wskazany magazyn nie obsługuje terminali.", comment);
        }

        [Fact]
        public void OptionNoneAndEmptyLocalisationMapGiveNothing()
        {
            string comment;
            Assert.Empty(Check(Dto(OptionType.None, "MAG1"), out comment));
            // An empty localisation map gives an empty result and an empty comment, not an error.
            LocalisationStatusDTO dto = Dto(OptionType.WholeWarehouseVerification, "MAG1");
            dto.AllLocalisations = new Dictionary<int, string>();
            Assert.Empty(Check(dto, out comment));
            Assert.Equal("", comment);
        }

        [Fact]
        public void LocalisationPrefixExactAndUnknownName()
        {
            // The helper returns localisation ids: "A*" matches as a prefix and gives 1 and 2,
            // "B-01" matches exactly and gives 3, and an unknown name gives null rather than an
            // empty set.
            Assert.Equal(new[] { 1, 2 }, CollectionModification.GetChosenLocalisations(Dto(OptionType.Localisation, "MAG1", "A*")));
            Assert.Equal(new[] { 3 }, CollectionModification.GetChosenLocalisations(Dto(OptionType.Localisation, "MAG1", "B-01")));
            Assert.Null(CollectionModification.GetChosenLocalisations(Dto(OptionType.Localisation, "MAG1", "X-99")));
            string comment;
            Assert.Equal(new[] { "ARM" }, Check(Dto(OptionType.Localisation, "MAG1", "B-01"), out comment).Select(s => s.Prefix));
            // A null chosen set leads to an empty result.
            Assert.Empty(Check(Dto(OptionType.Localisation, "MAG1", "X-99"), out comment));
        }

        [Fact]
        public void SeventhColumnDroppedWithoutLocalisationsAndRestored()
        {
            ContainerListView clv = new ContainerListView();
            TreeViewBuilder builder = new TreeViewBuilder();
            builder.GenerateColumns(clv);
            // Passing true removes the seventh column and leaves article rows without children. A
            // later fill without the flag restores the column and its header.
            builder.FillDataToContainerListView(clv, new List<LocalisationStatus> { new LocalisationStatus { Prefix = "FAR" } }, true);
            Assert.Equal(6, clv.Columns.Count);
            Assert.Empty(clv.Items[0].Items);
            builder.FillDataToContainerListView(clv, new List<LocalisationStatus>());
            Assert.Equal("Stan całkowity (Lokalizacje)", clv.Columns[6].Text);
        }

        [Fact]
        public void RowsSortedByPrefixWithOnePlaceholderAndFilledOnExpand()
        {
            ContainerListView clv = new ContainerListView();
            TreeViewBuilder builder = new TreeViewBuilder();
            builder.GenerateColumns(clv);
            // Uses branch 1 and warehouse MAG1.
            List<LocalisationStatus> rows = new VerifyLocalisationStatusService(_data, _data).GetAllIncorectlyStoredArticles("MAG1", 1);
            builder.FillDataToContainerListView(clv, rows);
            Assert.Equal(new[] { "ARM", "ELE" }, clv.Items.Select(i => i.SubItems[0].Text));
            // Before any expansion, each article row holds exactly one child.
            Assert.All(clv.Items, i => Assert.Single(i.Items));

            LocalisationExpandedDTO[] localisations = new LocalisationService(_data).GetLocalisationsBasedOnArticleID(1, "MAG1");
            // Article id 1 is ELE at index 1. Filling it gives its two localisation rows, read
            // here as sub-items 2, 3 and 6: the place, the total and the localisation stock.
            builder.AddLocalisationPositionsIntoExpandedItem(clv, 1, localisations, rows);
            Assert.Equal(new[] { "MAG1 / A-01|100|60", "MAG1 / A-02|100|30" },
                clv.Items[1].Items.Select(i => i.SubItems[2].Text + "|" + i.SubItems[3].Text + "|" + i.SubItems[6].Text));
        }

        [Fact]
        public void DoubleClickedArticleIdOfArticleAndLocalisationRow()
        {
            ContainerListView clv = new ContainerListView();
            ContainerListViewItem article = clv.Items.Add("ELE");
            article.Id = 1;
            article.Tag = new LocalisationStatus();
            ContainerListViewItem localisation = article.Items.Add("");
            localisation.Id = 7;
            // With nothing selected the helper gives -1. Selecting the article gives its Id, 1.
            // Selecting the child, whose own Id is 7, still gives 1, so the parent article's Id is
            // returned. Only the article row carries a LocalisationStatus tag.
            Assert.Equal(-1, CollectionModification.GetDoubleClickedPositionArticleId(clv));
            article.Selected = true;
            Assert.Equal(1, CollectionModification.GetDoubleClickedPositionArticleId(clv));
            article.Selected = false;
            localisation.Selected = true;
            Assert.Equal(1, CollectionModification.GetDoubleClickedPositionArticleId(clv));
        }
    }
}
