using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.UI.Presentation;
using ElleLia.VF.Agriculture.Data;
using ElleLia.VF.Agriculture.Logic;
using ElleLia.VF.Breeding.Data;
using ElleLia.VF.Breeding.Logic;
using ElleLia.VF.Construction.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Logic;
using ElleLia.VF.Raids.Data;
using ElleLia.VF.Raids.Logic;
using ElleLia.VF.Settlement.Data;
using ElleLia.VF.Settlement.Logic;
using ElleLia.VF.Settlement.Summary.Data;
using ElleLia.VF.Settlement.Summary.Presentation;
using Stubs;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace ManagementPanel.Tests
{
    public class ManagementPanelTests
    {
        private static readonly string[] Tabs = { "General", "Settlers", "Buildings" };
        private readonly TestPanel _panel = new TestPanel();

        [Fact]
        public void SchemeLabelsLandInTheSettlerDetails()
        {
            _panel.Scene.AddSettler("Dag", 0);
            _panel.Open("Settlers");
            _panel.HoverSettler(0);
            Assert.StartsWith("Homeless <color=red>", _panel.Attribute(SettlementSummaryAttributeType.HappinessHouse));
            Assert.StartsWith("No profession <color=red>", _panel.Attribute(SettlementSummaryAttributeType.HappinesssProfession));
        }

        [Fact]
        public void ActivatingShowsTheGeneralTabWithTheSelectionAndUiInput()
        {
            _panel.Create();
            Assert.False(_panel.Scene.Input.IsUiInputEnabled);
            _panel.Controller.Activate();
            Assert.Equal(new[] { 1f, 0f, 0f }, Tabs.Select(x => _panel.Find<CanvasGroup>($"{x}_Tab").alpha));
            Assert.Equal(new[] { false, true, true }, Tabs.Select(x => _panel.Find<Button>($"{x}_Tab_Button").interactable));
            Assert.True(_panel.Selection.gameObject.activeSelf);
            Assert.True(_panel.Scene.Input.IsUiInputEnabled);
            Assert.Equal(1, _panel.TabSound.PostCount);
        }

        [Fact]
        public void GeneralTabShowsThePlayerHouseFiguresAndUpdateRefreshesThem()
        {
            SettlerAiManager ana = _panel.Scene.AddSettler("Ana", 60, _panel.House);
            _panel.Scene.AddSettler("Bo", -60);
            _panel.Scene.Raids.Warriors.Add(new WarriorController { PowerPoints = 3 });
            _panel.Create();
            _panel.Controller.Activate();
            Assert.Equal(new[] { "Happy", "Blessed", "Guarded" }, _panel.Statistics());
            ana.Happiness.Value = 10;
            _panel.Scene.Gods.FavorsPoints = new[] { 10 };
            _panel.Controller.OnUpdate();
            Assert.Equal(new[] { "Content", "Chosen", "Guarded" }, _panel.Statistics());
        }

        [Fact]
        public void SettlersTabListsTheSettlersSortedAndAClickMovesTheSelection()
        {
            foreach (string name in new[] { "Cyra", "Ana", "Bo" })
            {
                _panel.Scene.AddSettler(name, 0);
            }
            _panel.Scene.AddSettler("Eira", 0).Flags = SettlerFlags.Travelling;
            _panel.Open("Settlers");
            List<Transform> list = ManagementPanelAssets.SettlerList(_panel.Root);
            Assert.Equal(new[] { "Ana | - | - | Healthy | Content", "Bo | - | - | Healthy | Content", "Cyra | - | - | Healthy | Content" }, list.Select(x => ManagementPanelAssets.Texts(x.gameObject)));
            Assert.Equal(new[] { false, true, true }, list.Select(x => x.GetComponent<Button>().interactable));
            list[2].GetComponent<Button>().onClick.Invoke();
            Assert.Equal(new[] { true, true, false }, list.Select(x => x.GetComponent<Button>().interactable));
            _panel.HoverSettler(1);
            list[1].GetComponent<Button>().onClick.Invoke();
            Assert.Equal(new[] { true, false, true }, list.Select(x => x.GetComponent<Button>().interactable));
            Assert.Equal(2, _panel.SettlerSound.PostCount);
            _panel.Click("Sort_Name");
            Assert.Equal(new[] { "Cyra", "Bo", "Ana" }, ManagementPanelAssets.SettlerList(_panel.Root).Select(x => x.GetComponent<SettlementSummarySettlerReferences>().Name.text));
        }

        [Fact]
        public void HoveringASettlerFillsTheDetails()
        {
            WorkplaceBuildingManager mill = new WorkplaceBuildingManager { SettlersProfession = new SettlerProfessionSO { Name = "Miller" } };
            SettlerAiManager ana = _panel.Scene.AddSettler("Ana", 60, _panel.House, mill);
            ana.BaseInfo.Gender = Gender.Female;
            ana.Sickness.State = SicknessState.Sick;
            ana.Needs.Consumption.NutritionConsumed = 0.5f;
            ana.Needs.Consumption.FuelConsumed = 1.0f;
            for (int i = 0; i < 5; i++)
            {
                ana.Attributes.Levels[_panel.Scene.Attributes.Elements[i]] = i + 1;
            }
            _panel.Scene.Rituals.HappinessModifier = 2;
            _panel.Open("Settlers");
            _panel.HoverSettler(0);
            Assert.Equal("Ana", _panel.Find<TextMeshProUGUI>("Settler_Name").text);
            string[] expected = { "Female", "4", "3", "5", "2", "1", "Happy <color=green>(60)</color>", "Hall <color=green>(1)</color>", "Blessed <color=green>(2)</color>",
                "Sick <color=red>(‑1)</color>", "Miller <color=green>(1)</color>", "Defenceless (0)", "50% (0)", "100% <color=green>(1)</color>",
                "0% <color=red>(‑1)</color>", "0% <color=red>(‑1)</color>", "0% <color=red>(‑1)</color>" };
            Assert.Equal(expected, System.Enum.GetValues<SettlementSummaryAttributeType>().Select(_panel.Attribute));
        }

        [Fact]
        public void BuildingsTabListsEachCategoryWithItsFiguresAndAClickMovesTheSelection()
        {
            _panel.Scene.AddSettler("Ana", 60, _panel.House);
            WorkplaceBuildingManager mine = new WorkplaceBuildingManager { SettlersController = { MaxSettlerCount = 2 }, EfficiencyController = { Efficiency = 0.8734f } };
            _panel.Scene.AddConstruction(ConstructionType.Extraction, "Mine", mine);
            _panel.Scene.AddSettler("Bo", 0, null, mine);
            _panel.Scene.AddLootable(_panel.Scene.AddConstruction(ConstructionType.Storage, "Store", new BuildingObjectManager()), new Inventory { TotalWeight = 7.5f });
            _panel.Open("Buildings");
            Assert.Equal(new[] { "Hall | 1/3 | Happy | - | " }, _panel.Rows("Houses_Ref"));
            Assert.Equal(new[] { "Mine | 1/2 | Content | - | 87.3%" }, _panel.Rows("Extraction_Ref"));
            Assert.Equal(new[] { "Store | - | - | 7.5 | " }, _panel.Rows("Storages_Ref"));
            Assert.Empty(_panel.Rows("Production_Ref"));
            Button[] entries = new[] { "Houses_Ref", "Storages_Ref" }.Select(x => _panel.Find<PanelElement>(x).RuntimeElements[0].GetComponent<Button>()).ToArray();
            Assert.Equal(new[] { false, true }, entries.Select(x => x.interactable));
            _panel.HoverBuilding("Storages_Ref");
            entries[1].onClick.Invoke();
            Assert.Equal(new[] { true, false }, entries.Select(x => x.interactable));
        }

        [Fact]
        public void HoveringABuildingFillsItsDetails()
        {
            ManagementScene scene = _panel.Scene;
            SettlerAiManager ana = scene.AddSettler("Ana", 60, _panel.House);
            SettlerAttributeSO strength = scene.Attribute("Strength");
            FarmshedObjectManager farm = new FarmshedObjectManager { SettlersProfession = new SettlerProfessionSO { Name = "Farmer", Attribiute = strength } };
            AgricultureInteractableManager field = _panel.AddFarm(farm);
            scene.AddSettler("Bo", 0, null, farm).Attributes.Levels[strength] = 4;
            AnimalSchemeSO pig = new AnimalSchemeSO { Name = "Pig", RequiresFeeding = true, FeedAmount = 2, RenewableResources = { new ItemReference { ItemScheme = new ItemSchemeSO(), MinAmount = 1, MaxAmount = 3 } } };
            AnimalSchemeSO hen = new AnimalSchemeSO { Name = "Hen", RenewableResources = { new ItemReference { ItemScheme = new ItemSchemeSO(), MinAmount = 1, MaxAmount = 1 } } };
            HusbandryObjectManager pen = new HusbandryObjectManager { Animals = { new AnimalObjectManager { Data = { Scheme = pig } }, new AnimalObjectManager { Data = { Scheme = pig } }, new AnimalObjectManager { Data = { Scheme = hen } } } };
            scene.AddConstruction(ConstructionType.Breeding, "Pen", pen);
            scene.AddConstruction(ConstructionType.Military, "Fort", new BuildingObjectManager());
            WarriorController guard = new WarriorController { Settler = ana, Level = 2, Rank = new WarriorRank { Name = "Guard", Wage = 3 }, PowerPoints = 5, DefencePoints = 4 };
            scene.Raids.Warriors.Add(guard);
            scene.Raids.BoatsController = new BoatsController { MaxBoats = 2 };
            scene.Raids.Sectors.Add(new SectorController { Expeditions = { new ExpeditionController { IsRunning = true, Definition = new ExpeditionDefinition { Name = "Raid" }, Warriors = new[] { guard }, PowerPoints = 5, DefencePoints = 4, Time = 135 },
                new ExpeditionController { Definition = new ExpeditionDefinition { Name = "Idle" } } } });
            _panel.Open("Buildings");

            _panel.HoverBuilding("Houses_Ref");
            Assert.Equal("Hall", _panel.Find<SettlementSummaryBuildingDetailsController>("House_Details_Controller").Title.text);
            Assert.Equal(new[] { "Ana | Hall | - | Healthy | Happy" }, _panel.Rows("House_Details_Controller"));
            _panel.HoverBuilding("Agriculture_Ref");
            Assert.Equal(new[] { "Bo | - | 4 | Healthy | Content" }, _panel.Rows("Workplace_Details_Controller"));
            Assert.Equal("Strength", _panel.Find<TextMeshProUGUI>("Worker_Skill_Text").text);
            Assert.Equal(new[] { "Barley | 2 | 1 | 0 | 1 | 8" }, _panel.Rows("Crops_Details_Controller"));
            field.State = FieldGrowthState.Grown;
            scene.DateTime.Day.AddMinutes(1);
            Assert.Equal(new[] { "Barley | 2 | 0 | 1 | 1 | 8" }, _panel.Rows("Crops_Details_Controller"));
            _panel.HoverBuilding("Breeding_Ref");
            Assert.Equal(new[] { "Pig | 2 | 4 | 2-6", "Hen | 1 | - | 1" }, _panel.Rows("Breeding_Details_Controller"));
            _panel.HoverBuilding("Military_Ref");
            Assert.Equal(new[] { "Ana | 2 (Guard) | Healthy | 5 | 4 | 3" }, _panel.Rows("Military_Details_Controller"));
            Assert.Equal(new[] { "Raid | 1 | 5 | 4 | 02:15" }, _panel.Rows("Expeditions_Details_Controller"));
            Assert.Equal("1/2", _panel.Find<TextMeshProUGUI>("Amount").text);
        }

        [Fact]
        public void DeactivatingRemovesTheTabListenersHidesTheStatisticsAndStopsTheMinuteRefresh()
        {
            AgricultureInteractableManager field = _panel.AddFarm(new FarmshedObjectManager());
            _panel.Open("Buildings");
            _panel.HoverBuilding("Agriculture_Ref");
            _panel.Controller.Deactivate();
            field.State = FieldGrowthState.Spoiled;
            _panel.Scene.DateTime.Day.AddMinutes(1);
            Assert.Equal(new[] { "Barley | 2 | 1 | 0 | 1 | 8" }, _panel.Rows("Crops_Details_Controller"));
            int tabSounds = _panel.TabSound.PostCount;
            foreach (string tab in Tabs)
            {
                _panel.Click($"{tab}_Tab_Button");
            }
            Assert.Equal(tabSounds, _panel.TabSound.PostCount);
            Assert.All(_panel.Root.GetComponentsInChildren<SettlementSummaryStatisticController>(), x => Assert.False(x.gameObject.activeSelf));
            Assert.False(_panel.Selection.gameObject.activeSelf);
            Assert.False(_panel.Scene.Input.IsUiInputEnabled);
        }

        [Theory]
        [InlineData(-1, "Unhappy <color=red>(‑1)</color>")]
        [InlineData(0, "Content (0)")]
        [InlineData(50, "Happy <color=green>(50)</color>")]
        public void HappinessIsRedUpToTheSecondLevelAndGreenFromTheFourth(int p_happiness, string p_expected)
        {
            _panel.Scene.AddSettler("Ana", p_happiness);
            _panel.Open("Settlers");
            _panel.HoverSettler(0);
            Assert.Equal(p_expected, _panel.Attribute(SettlementSummaryAttributeType.Happiness));
        }

        [Theory]
        [InlineData(new[] { 4, 4, 5 }, 50, "Forsaken", "Defenceless")]
        [InlineData(new[] { 4, 5, 6 }, 70, "Blessed", "Guarded")]
        [InlineData(new[] { 10, 11 }, 110, "Chosen", "Fortified")]
        public void FaithAndProtectionShowTheHighestLevelTheRoundedAverageReaches(int[] p_favors, int p_power, string p_faith, string p_protection)
        {
            _panel.Scene.Gods.FavorsPoints = p_favors;
            _panel.Scene.Raids.Warriors.Add(new WarriorController { PowerPoints = p_power });
            _panel.Scene.SettlementAi.Objects.AddRange(Enumerable.Range(1, 19).Select(x => new object()));
            _panel.Scene.AddSettler("Ana", 0);
            _panel.Open("Settlers");
            _panel.HoverSettler(0);
            Assert.StartsWith($"{p_faith} (", _panel.Attribute(SettlementSummaryAttributeType.HappinessFaith));
            Assert.StartsWith($"{p_protection} (", _panel.Attribute(SettlementSummaryAttributeType.HappinessProtection));
            Assert.Equal(new[] { "Content", p_faith, p_protection }, _panel.Statistics());
        }

        [Fact]
        public void ASettlersControllableWorkplaceListsItsResidentsWithItsEfficiency()
        {
            Inn inn = new Inn { EfficiencyController = { Efficiency = 0.5f } };
            _panel.Scene.AddConstruction(ConstructionType.Production, "Inn", inn);
            _panel.Scene.AddSettler("Bo", 0, null, inn);
            ((ISettlersControllable)inn).SettlersController.Settlers.Add(_panel.Scene.AddSettler("Ana", 60));
            _panel.Open("Buildings");
            Assert.Equal(new[] { "Inn | 1/4 | Happy | - | 50%" }, _panel.Rows("Production_Ref"));
        }

        [Fact]
        public void ChestWeightCountsEachInventoryOnceAndIsADashWithoutChests()
        {
            IConstruction store = _panel.Scene.AddConstruction(ConstructionType.Storage, "Store", new BuildingObjectManager());
            Inventory shared = new Inventory { TotalWeight = 10.0f };
            _panel.Scene.AddLootable(store, new Inventory { TotalWeight = 2.5f });
            _panel.Scene.AddLootable(store, shared);
            _panel.Scene.AddLootable(store, shared);
            _panel.Scene.AddConstruction(ConstructionType.Storage, "Shed", new BuildingObjectManager());
            _panel.Open("Buildings");
            Assert.Equal(new[] { "Store | - | - | 12.5 | ", "Shed | - | - | - | " }, _panel.Rows("Storages_Ref"));
        }

        [Fact]
        public void AMilitaryBuildingWithNoSettlerListShowsTheWarriors()
        {
            _panel.Scene.AddConstruction(ConstructionType.Military, "Fort", new BuildingObjectManager());
            _panel.Open("Buildings");
            Assert.Equal(new[] { "Fort | 0 | - | - | " }, _panel.Rows("Military_Ref"));
            _panel.Scene.Raids.Warriors.Add(new WarriorController { Settler = _panel.Scene.AddSettler("Ana", 60) });
            _panel.Click("Buildings_Tab_Button");
            Assert.Equal(new[] { "Fort | 1 | Happy | - | " }, _panel.Rows("Military_Ref"));
        }

        [Fact]
        public void CreatingThePanelFailsWithoutARequiredManagerOrPanelReference()
        {
            Assert.Throws<KeyNotFoundException>(() => _panel.Create(null, new SceneContainer(_panel.Scene.Project)));
            GameObject prefab = ManagementPanelAssets.BuildPrefab();
            ManagementPanelAssets.Find<CanvasGroup>(prefab, "Right_Panel").gameObject.name = "Renamed";
            Assert.Throws<KeyNotFoundException>(() => _panel.Create(prefab));
        }

        /// <summary>A workplace whose residents are settlers-controllable too.</summary>
        private class Inn : WorkplaceBuildingManager, ISettlersControllable
        {
            private readonly SettlersController _residents = new SettlersController { MaxSettlerCount = 4 };

            SettlersController ISettlersControllable.SettlersController => _residents;
        }
    }
}
