// The start: does the engine's and the game's panel manager's part for the Management subpanel on a small
// settlement (the scene, prefab and scheme asset of stubs/), and prints what the panel shows after each step.
using System;
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.UI.Logic;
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
using ElleLia.VF.Settlement.Summary.Presentation;
using SoundEngine;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace ManagementExample
{
    /// <summary>
    /// Runs the panel through a fixed script of steps against one shared scene. The static fields
    /// are set before the first Step, and every print helper reads them.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// One scene serves the whole run: FillScene fills it, its Container goes to the panel, and
        /// Step reads its UI input flag.
        /// </summary>
        private static readonly ManagementScene Scene = new ManagementScene();
        /// <summary>
        /// These sounds go to the scheme builder, and Step prints each PostCount. A step that plays
        /// a sound therefore shows a higher count than the step before it.
        /// </summary>
        private static readonly SoundEvent TabSound = new SoundEvent();
        private static readonly SoundEvent SettlerSound = new SoundEvent();
        private static readonly SoundEvent BuildingSound = new SoundEvent();
        /// <summary>
        /// Set once in Main and used by every Find and Print, so no step can run before the panel
        /// exists.
        /// </summary>
        private static GameObject _panel;
        private static Image _selection;

        public static void Main()
        {
            ExpeditionController raid = FillScene();
            PanelReferences panelReferences = Object.Instantiate(ManagementPanelAssets.BuildPrefab(), null).GetComponent<PanelReferences>();
            _panel = panelReferences.gameObject;
            // The selection image starts inactive, and Step prints its activeSelf after every
            // step, which shows when the panel turns it on or off.
            _selection = new GameObject("Selection").AddComponent<Image>();
            _selection.gameObject.SetActive(false);
            PanelControllerBaseData baseData = new PanelControllerBaseData { PanelReferences = panelReferences, SceneContainer = Scene.Container, Selection = _selection };
            // The struct passes the panel references, the scene container and the selection image
            // by ref to CreatePanelController.
            PanelController controller = ManagementPanelAssets.BuildScheme(TabSound, SettlerSound, BuildingSound).CreatePanelController(ref baseData);

            // Activate runs the pre-hook, sets IsActive and runs the activation hook, and one
            // OnUpdate follows before the first print.
            Step("Activate the panel and update it", () =>
            {
                controller.Activate();
                controller.OnUpdate();
            });
            Step("Click the Settlers tab", () => Click("Settlers_Tab_Button"));
            // Hover calls the row's pointer-enter handler directly, with no real pointer involved.
            Step("Hover the first settler", () => Hover(ManagementPanelAssets.SettlerList(_panel)[0].gameObject));
            Step("Hover the second settler", () => Hover(ManagementPanelAssets.SettlerList(_panel)[1].gameObject));
            // Invoking onClick directly runs the listeners even when the button is not
            // interactable.
            Step("Click the second settler", () => ManagementPanelAssets.SettlerList(_panel)[1].GetComponent<Button>().onClick.Invoke());
            Step("Click the Home sorting label", () => Click("Sort_Home"));
            Step("Click the Buildings tab", () => Click("Buildings_Tab_Button"));
            // Production is left out of this loop. Every listed category must hold at least one
            // row, or RuntimeElements[0] throws.
            foreach (string category in new[] { "Houses_Ref", "Extraction_Ref", "Agriculture_Ref", "Breeding_Ref", "Military_Ref", "Storages_Ref" })
            {
                GameObject entry = ManagementPanelAssets.Find<PanelElement>(_panel, category).RuntimeElements[0];
                // The step title is the part of the row's texts before the first " | ".
                Step($"Hover {ManagementPanelAssets.Texts(entry).Split(" | ")[0]}", () => Hover(entry));
            }
            // Print marks this row with an asterisk only if the click leaves its button
            // non-interactable.
            Step("Click Storehouse", () => ManagementPanelAssets.Find<PanelElement>(_panel, "Storages_Ref").RuntimeElements[0].GetComponent<Button>().onClick.Invoke());
            // The raid time is lowered before the clock advances, so anything refreshed on that
            // minute reads 134, not 135.
            Step("A minute passes (the raid has 134 minutes left)", () =>
            {
                raid.Time = 134;
                Scene.DateTime.Day.AddMinutes(1);
            });
            // This is printed outside Step because PrintBuildings shows the expeditions list only
            // while its group is visible. Here the list is read whatever is on screen.
            PrintExpeditions("expeditions, refreshed each minute");
            Step("Deactivate the panel, then a minute passes (the raid has 133 minutes left)", () =>
            {
                // Deactivate runs the pre-deactivation hook, clears IsActive and runs the
                // deactivation hook, all before the clock moves.
                controller.Deactivate();
                raid.Time = 133;
                Scene.DateTime.Day.AddMinutes(1);
            });
            // The statistics are read straight from the hierarchy, so they print even when the
            // General tab is not the one shown.
            PrintStatistics();
            PrintExpeditions("expeditions, no longer refreshed");
        }

        private static void PrintExpeditions(string p_title)
        {
            Print(p_title, Find<PanelElement>("Expeditions_Details_Controller").RuntimeElements);
        }

        private static ExpeditionController FillScene()
        {
            // Five levels step through -100..99 by 40: level i covers -100+40i to -61+40i. So
            // Miserable is -100..-61, Content is -20..19 and Joyful is 60..99.
            string[] levels = { "Miserable", "Unhappy", "Content", "Happy", "Joyful" };
            Scene.Happiness.Config.HappinessLevels.AddRange(levels.Select((x, i) => new HappinessLevel { Name = x, Range = new Vector2(-100 + 40 * i, -61 + 40 * i) }));

            // The houses hold 4 and 6 settlers. The smaller one is made the player's house before
            // either house is registered.
            HouseObjectManager playerHouse = new HouseObjectManager { SettlersController = { MaxSettlerCount = 4 } };
            HouseObjectManager longhouse = new HouseObjectManager { SettlersController = { MaxSettlerCount = 6 } };
            Scene.Settlement.PlayerHouse = playerHouse;
            Scene.AddConstruction(ConstructionType.House, "Chieftain's hall", playerHouse);
            Scene.AddConstruction(ConstructionType.House, "Longhouse", longhouse);
            // Workplace<T> returns the concrete manager, so the farm and pasture keep their own
            // types for the fields and animals added below.
            WorkplaceBuildingManager lumberCamp = Workplace(ConstructionType.Extraction, "Lumber camp", new WorkplaceBuildingManager(), "Strength", 2, 0.8734f);
            WorkplaceBuildingManager smithy = Workplace(ConstructionType.Production, "Smithy", new WorkplaceBuildingManager(), "Perception", 1, 0.5f);
            FarmshedObjectManager farm = Workplace(ConstructionType.Agriculture, "Farm", new FarmshedObjectManager(), "Endurance", 3, 1.0f);
            HusbandryObjectManager pasture = Workplace(ConstructionType.Breeding, "Pasture", new HusbandryObjectManager(), "Agility", 2, 0.25f);
            Scene.AddConstruction(ConstructionType.Military, "Barracks", new BuildingObjectManager());
            // The storehouse gets three lootables but only two inventories: the 10.0 inventory is
            // added twice, next to one of 42.5.
            IConstruction storehouse = Scene.AddConstruction(ConstructionType.Storage, "Storehouse", new BuildingObjectManager());
            Scene.AddLootable(storehouse, new Inventory { TotalWeight = 42.5f });
            Inventory sharedInventory = new Inventory { TotalWeight = 10.0f };
            Scene.AddLootable(storehouse, sharedInventory);
            Scene.AddLootable(storehouse, sharedInventory);

            // Each settler's attribute levels start at the last argument and rise by one per
            // attribute. Dag gets no house or workplace, and Eira is flagged Travelling after
            // setup.
            SettlerAiManager ana = Settler(Scene.AddSettler("Ana", 65, playerHouse, farm), Gender.Female, SicknessState.Healthy, 1.0f, 4);
            SettlerAiManager bjorn = Settler(Scene.AddSettler("Bjorn", 10, playerHouse, lumberCamp), Gender.Male, SicknessState.Sick, 0.5f, 6);
            SettlerAiManager cyra = Settler(Scene.AddSettler("Cyra", -30, longhouse, smithy), Gender.Female, SicknessState.Healthy, 0.2f, 3);
            Settler(Scene.AddSettler("Dag", -70), Gender.Male, SicknessState.VerySick, 0.0f, 2);
            Settler(Scene.AddSettler("Eira", 40, longhouse, farm), Gender.Female, SicknessState.Healthy, 0.7f, 5).Flags = SettlerFlags.Travelling;

            // There are six fields: barley for i 0-2, flax for 3-4 and no scheme for 5. State
            // cycles by i % 3, so fields 0 and 3 get state 0 and fields 2 and 5 get state 2.
            AgricultureSchemeSO barley = new AgricultureSchemeSO { Name = "Barley", StageConfigs = { new AgricultureGrowthStageConfigSO { CropsAmount = 4 } } };
            AgricultureSchemeSO flax = new AgricultureSchemeSO { Name = "Flax", StageConfigs = { new AgricultureGrowthStageConfigSO { CropsAmount = 2 } } };
            farm.FieldsController.Fields.AddRange(new[] { barley, barley, barley, flax, flax, null }.Select((x, i) => new AgricultureInteractableManager { CurrentScheme = x, State = (FieldGrowthState)(i % 3) }));

            // Three sheep need 2 feed each and yield two resources, ranging 1-2 and 3-3. Two hens
            // need no feeding and yield one resource of 1.
            AnimalSchemeSO sheep = new AnimalSchemeSO { Name = "Sheep", RequiresFeeding = true, FeedAmount = 2, RenewableResources = { Item(1, 2), Item(3, 3) } };
            AnimalSchemeSO hens = new AnimalSchemeSO { Name = "Hens", RequiresFeeding = false, RenewableResources = { Item(1, 1) } };
            pasture.Animals.AddRange(new[] { sheep, sheep, sheep, hens, hens }.Select(x => new AnimalObjectManager { Data = { Scheme = x } }));

            // Bjorn and Cyra become warriors. Only the huscarl joins the fjord raid, and only the
            // recruit joins the east trade run.
            WarriorController huscarl = new WarriorController { Settler = bjorn, Level = 3, Rank = new WarriorRank { Name = "Huscarl", Wage = 5 }, PowerPoints = 12, DefencePoints = 8 };
            WarriorController recruit = new WarriorController { Settler = cyra, Level = 1, Rank = new WarriorRank { Name = "Recruit", Wage = 2 }, PowerPoints = 6, DefencePoints = 3 };
            Scene.Raids.Warriors.AddRange(new[] { huscarl, recruit });
            Scene.Raids.BoatsController = new BoatsController { MaxBoats = 3 };
            ExpeditionController raid = new ExpeditionController { IsRunning = true, Definition = new ExpeditionDefinition { Name = "Raid on the fjord" }, Warriors = new[] { huscarl }, PowerPoints = 12, DefencePoints = 8, Time = 135 };
            // North holds the running raid plus a stopped Scouting expedition with no warriors.
            // East holds one running expedition with 50 minutes, so two of the three expeditions
            // are running.
            SectorController north = new SectorController { Expeditions = { raid, new ExpeditionController { IsRunning = false, Definition = new ExpeditionDefinition { Name = "Scouting" } } } };
            SectorController east = new SectorController { Expeditions = { new ExpeditionController { IsRunning = true, Definition = new ExpeditionDefinition { Name = "Trade run" }, Warriors = new[] { recruit }, PowerPoints = 6, DefencePoints = 3, Time = 50 } } };
            Scene.Raids.Sectors.AddRange(new[] { north, east });
            Scene.Raids.HappinessModifier = 1;
            // Five bare objects fill the settlement AI list; only their count carries information.
            Scene.SettlementAi.Objects.AddRange(Enumerable.Range(0, 5).Select(x => new object()));
            Scene.Gods.FavorsPoints = new[] { 4, 6, 7 };
            Scene.Rituals.HappinessModifier = -1;
            // This is set after Settler has run, so it overrides the level Settler gave
            // Intelligence.
            ana.Attributes.Levels[Scene.Attribute("Intelligence")] = 7;
            // The raid is returned so that Main can lower its remaining time between steps.
            return raid;
        }

        /// <summary>
        /// Registers the building first, then gives it a profession named after it and tied to the
        /// named attribute, plus a settler capacity and an efficiency. The generic return keeps the
        /// caller's concrete type.
        /// </summary>
        private static T Workplace<T>(ConstructionType p_type, string p_name, T p_workplace, string p_attribute, int p_capacity, float p_efficiency) where T : WorkplaceBuildingManager
        {
            Scene.AddConstruction(p_type, p_name, p_workplace);
            p_workplace.SettlersProfession = new SettlerProfessionSO { Name = $"{p_name} worker", Attribiute = Scene.Attribute(p_attribute) };
            p_workplace.SettlersController.MaxSettlerCount = p_capacity;
            p_workplace.EfficiencyController.Efficiency = p_efficiency;
            return p_workplace;
        }

        private static SettlerAiManager Settler(SettlerAiManager p_settler, Gender p_gender, SicknessState p_sickness, float p_consumed, int p_attributeLevel)
        {
            p_settler.BaseInfo.Gender = p_gender;
            p_settler.Sickness.State = p_sickness;
            SettlerConsumption consumption = p_settler.Needs.Consumption;
            (consumption.NutritionConsumed, consumption.FuelConsumed, consumption.HydrationConsumed, consumption.MedsConsumed, consumption.ClothingConsumed) = (p_consumed, 1.0f, 0.5f, p_consumed / 2, 0.0f);
            // Levels follow the order of Scene.Attributes.Elements, and the post-increment gives
            // each attribute the next value. Ana, starting at 4, gets 4, 5, 6 and so on.
            foreach (SettlerAttributeSO attribute in Scene.Attributes.Elements)
            {
                p_settler.Attributes.Levels[attribute] = p_attributeLevel++;
            }
            return p_settler;
        }

        /// <summary>
        /// Each call makes a new item scheme, so no two resources share one.
        /// </summary>
        private static ItemReference Item(int p_min, int p_max)
        {
            return new ItemReference { ItemScheme = new ItemSchemeSO(), MinAmount = p_min, MaxAmount = p_max };
        }

        /// <summary>
        /// Finds the button by object name and invokes its listeners directly, whatever its
        /// interactable state.
        /// </summary>
        private static void Click(string p_button)
        {
            ManagementPanelAssets.Find<Button>(_panel, p_button).onClick.Invoke();
        }

        private static void Hover(GameObject p_entry)
        {
            // The event data passed is null, so the handler must not read it.
            // SettlementSummaryBuildingReferences ignores it.
            p_entry.GetComponent<UnityEngine.EventSystems.IPointerEnterHandler>().OnPointerEnter(null);
        }

        private static void Step(string p_title, Action p_step)
        {
            // The action runs before the title is written, so each block shows the state after its
            // step.
            p_step();
            Console.WriteLine($"== {p_title}");
            string[] tabs = { "General", "Settlers", "Buildings" };
            // The shown tab is the first whose alpha is above zero, and the selected tab is the
            // first whose button is non-interactable. If none matches, the value is null and no
            // tab details print.
            string visibleTab = tabs.FirstOrDefault(x => Find<CanvasGroup>($"{x}_Tab").alpha > 0);
            string selectedTab = tabs.FirstOrDefault(x => !Find<Button>($"{x}_Tab_Button").interactable);
            Console.WriteLine($"   tab shown: {visibleTab}, selected: {selectedTab}; selection shown: {_selection.gameObject.activeSelf}; UI input: {Scene.Input.IsUiInputEnabled}");
            Console.WriteLine($"   sounds posted: tab {TabSound.PostCount}, settler {SettlerSound.PostCount}, building {BuildingSound.PostCount}");
            if (visibleTab == "General")
            {
                PrintStatistics();
            }
            else if (visibleTab == "Settlers")
            {
                PrintSettlers();
            }
            else if (visibleTab == "Buildings")
            {
                PrintBuildings();
            }
        }

        private static void PrintStatistics()
        {
            foreach (SettlementSummaryStatisticController statistic in _panel.GetComponentsInChildren<SettlementSummaryStatisticController>())
            {
                Console.WriteLine($"   general {statistic.gameObject.name}: {(statistic.gameObject.activeSelf ? ManagementPanelAssets.Texts(statistic.gameObject) : "(hidden)")}");
            }
        }

        private static void PrintSettlers()
        {
            Print("settlers", ManagementPanelAssets.SettlerList(_panel).Select(x => x.gameObject));
            // Settler details print only while the Settler_Info group's alpha is above zero.
            if (Find<CanvasGroup>("Settler_Info").alpha > 0)
            {
                Console.WriteLine($"   details of {Find<TMPro.TextMeshProUGUI>("Settler_Name").text}:");
                foreach (SettlementSummaryAttributeController attribute in _panel.GetComponentsInChildren<SettlementSummaryAttributeController>())
                {
                    Console.WriteLine($"     {attribute.Type}: {attribute.Value.text}");
                }
            }
        }

        private static void PrintBuildings()
        {
            foreach (SettlementSummaryBuildingTabRefs category in _panel.GetComponentsInChildren<SettlementSummaryBuildingTabRefs>())
            {
                Print(category.ConstructionType.ToString(), category.Element.RuntimeElements);
            }
            // When no right panel is visible, only the category lists print.
            if (Find<CanvasGroup>("Right_Panel").alpha == 0)
            {
                return;
            }
            Console.WriteLine($"   worker skill: {Find<TMPro.TextMeshProUGUI>("Worker_Skill_Text").text}; expeditions: {Find<TMPro.TextMeshProUGUI>("Amount").text}");
            (string Group, string Details)[] layout = { ("House_Group", "House_Details_Controller"), ("Workplace_Group", "Workplace_Details_Controller"), ("Crops_Group", "Crops_Details_Controller"),
                ("Breeding_Group", "Breeding_Details_Controller"), ("Military_Group", "Military_Details_Controller"), ("Military_Group", "Expeditions_Details_Controller") };
            // Crops and breeding details print only while the workplace group is also shown. The
            // Military group gates both the military details and the expeditions details.
            foreach ((string group, string name) in layout.Where(x => Shown(x.Group) && (x.Group is not ("Crops_Group" or "Breeding_Group") || Shown("Workplace_Group"))))
            {
                SettlementSummaryBuildingDetailsController details = Find<SettlementSummaryBuildingDetailsController>(name);
                Print($"{name} \"{details.Title.text}\"", details.Element.RuntimeElements);
            }
        }

        private static bool Shown(string p_group)
        {
            // A group counts as shown only if it is visible by alpha and also active.
            return Find<CanvasGroup>(p_group).alpha > 0 && Find<CanvasGroup>(p_group).gameObject.activeSelf;
        }

        private static void Print(string p_title, IEnumerable<GameObject> p_entries)
        {
            Console.WriteLine($"   {p_title}:");
            foreach (GameObject entry in p_entries)
            {
                Button button = entry.GetComponent<Button>();
                // An asterisk marks a row whose button is non-interactable, which is how selected
                // rows appear. Rows without a Button print a blank instead.
                Console.WriteLine($"     {(button != null && !button.interactable ? "*" : " ")} {ManagementPanelAssets.Texts(entry)}");
            }
        }

        private static T Find<T>(string p_name) where T : Component
        {
            return ManagementPanelAssets.Find<T>(_panel, p_name);
        }
    }
}
