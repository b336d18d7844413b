/*
 * Builds a management panel for tests the way the game does, from a prefab and a scheme, over a
 * stub scene. The constructor seeds that scene with four happiness levels, a player house capped
 * at three settlers, one favor value and one AI object. Create must run before any lookup helper,
 * because they all search under Root; Open chains Create, Activate and a tab click. The helpers
 * drive the UI directly, invoking button onClick and pointer-enter handlers with a null event.
 */
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.UI.Logic;
using ElleLia.Core.UI.Presentation;
using ElleLia.VF.Agriculture.Data;
using ElleLia.VF.Agriculture.Logic;
using ElleLia.VF.Construction.Logic;
using ElleLia.VF.Settlement.Data;
using ElleLia.VF.Settlement.Summary.Data;
using ElleLia.VF.Settlement.Summary.Presentation;
using SoundEngine;
using Stubs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ManagementPanel.Tests
{
    /// <summary>
    /// A panel made as the game makes it: the scene and prefab of stubs/, the scheme asset and its
    /// CreatePanelController. Happiness levels: Miserable up to -51, Unhappy up to -1, Content up to 49, Happy.
    /// </summary>
    public class TestPanel
    {
        public readonly ManagementScene Scene = new ManagementScene();
        public readonly SoundEvent TabSound = new SoundEvent();
        public readonly SoundEvent SettlerSound = new SoundEvent();
        public readonly HouseObjectManager House = new HouseObjectManager { SettlersController = { MaxSettlerCount = 3 } };
        public readonly Image Selection = new GameObject("Selection").AddComponent<Image>();
        public GameObject Root;
        public PanelController Controller;

        public TestPanel()
        {
            string[] levels = { "Miserable", "Unhappy", "Content", "Happy" };
            for (int i = 0; i < levels.Length; i++)
            {
                // Each level spans 50 points: i=0 gives (-100, -51), i=2 gives (0, 49), and i=3
                // gives (50, 99).
                Scene.Happiness.Config.HappinessLevels.Add(new HappinessLevel { Name = levels[i], Range = new Vector2(-100 + 50 * i, -51 + 50 * i) });
            }
            Scene.Settlement.PlayerHouse = House;
            Scene.AddConstruction(ConstructionType.House, "Hall", House);
            Scene.Gods.FavorsPoints = new[] { 5 };
            Scene.SettlementAi.Objects.Add(new object());
            // The selection image starts hidden and reaches the panel only through the base data
            // built in Create.
            Selection.gameObject.SetActive(false);
        }

        public void Create(GameObject p_prefab = null, SceneContainer p_container = null)
        {
            // Without a prefab argument, a freshly built one is used, and the instance has no
            // parent.
            Root = Object.Instantiate(p_prefab ?? ManagementPanelAssets.BuildPrefab(), null);
            // Passing a container lets a test point the panel at a different scene than the one
            // seeded here.
            PanelControllerBaseData baseData = new PanelControllerBaseData { PanelReferences = Root.GetComponent<PanelReferences>(), SceneContainer = p_container ?? Scene.Container, Selection = Selection };
            // A new scheme is built on every call, and its third sound event is not kept, so tests
            // can inspect only TabSound and SettlerSound.
            Controller = ManagementPanelAssets.BuildScheme(TabSound, SettlerSound, new SoundEvent()).CreatePanelController(ref baseData);
        }

        /// <summary>Creates and activates the panel, then clicks the tab's button.</summary>
        public void Open(string p_tab)
        {
            Create();
            Controller.Activate();
            // The button name is the tab name plus a suffix, so "Settlers" becomes
            // "Settlers_Tab_Button".
            Click($"{p_tab}_Tab_Button");
        }

        public T Find<T>(string p_name) where T : Component => ManagementPanelAssets.Find<T>(Root, p_name);

        public void Click(string p_button) => Find<Button>(p_button).onClick.Invoke();

        public List<string> Rows(string p_element) => ManagementPanelAssets.Rows(Root, p_element);

        public string[] Statistics() => Root.GetComponentsInChildren<SettlementSummaryStatisticController>().Select(x => ManagementPanelAssets.Texts(x.gameObject)).ToArray();

        /// <summary>
        /// First throws if no attribute controller of that type exists under Root.
        /// </summary>
        public string Attribute(SettlementSummaryAttributeType p_type) => Root.GetComponentsInChildren<SettlementSummaryAttributeController>().First(x => x.Type == p_type).Value.text;

        /// <summary>
        /// The pointer event passed in is null, so the handler must not read it.
        /// </summary>
        public void HoverSettler(int p_index) => ManagementPanelAssets.SettlerList(Root)[p_index].GetComponent<IPointerEnterHandler>().OnPointerEnter(null);

        /// <summary>
        /// Only the first runtime element of the category is hovered.
        /// </summary>
        public void HoverBuilding(string p_category) => Find<PanelElement>(p_category).RuntimeElements[0].GetComponent<IPointerEnterHandler>().OnPointerEnter(null);

        /// <summary>A farm with a growing and a spoiled barley field (4 crops each) and an empty one; gives the growing field.</summary>
        public AgricultureInteractableManager AddFarm(FarmshedObjectManager p_farm)
        {
            AgricultureSchemeSO barley = new AgricultureSchemeSO { Name = "Barley", StageConfigs = { new AgricultureGrowthStageConfigSO { CropsAmount = 4 } } };
            AgricultureInteractableManager growing = new AgricultureInteractableManager { CurrentScheme = barley };
            // The third field has no scheme, so it counts as empty, and only the growing field is
            // returned.
            p_farm.FieldsController.Fields.AddRange(new[] { growing, new AgricultureInteractableManager { CurrentScheme = barley, State = FieldGrowthState.Spoiled }, new AgricultureInteractableManager() });
            Scene.AddConstruction(ConstructionType.Agriculture, "Farm", p_farm);
            return growing;
        }
    }
}
