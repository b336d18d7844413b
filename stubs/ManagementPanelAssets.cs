// Stand-in for the panel's prefab and scheme asset as the editor would hold them: the hierarchy with the
// names and PanelElements indices that the controller looks up (elements 0, 3 and 4 are empty), the entry
// prefabs, and the scheme's labels, levels and sounds; also reads back what a panel shows.
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.UI.Presentation;
using ElleLia.VF.Construction.Logic;
using ElleLia.VF.Management.Presentation;
using ElleLia.VF.Settlement.Presentation;
using ElleLia.VF.Settlement.Summary.Data;
using ElleLia.VF.Settlement.Summary.Presentation;
using SoundEngine;
using TMPro;
using UnityEditor;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.UI;

namespace Stubs
{
    public static class ManagementPanelAssets
    {
        public static GameObject BuildPrefab()
        {
            GameObject root = new GameObject("Management_Panel");
            List<PanelElement> elements = Enumerable.Range(0, 8).Select(x => Child(root, $"Element_{x}").AddComponent<PanelElement>()).ToList();
            Inspector.Set(root.AddComponent<PanelReferences>(), "_panelElements", elements);

            GameObject tabs = elements[1].gameObject;
            foreach (string group in new[] { "Tabs", "General_Tab", "Settlers_Tab", "Buildings_Tab" })
            {
                Child(tabs, group).AddComponent<CanvasGroup>();
            }
            foreach (string button in new[] { "General_Tab_Button", "Settlers_Tab_Button", "Buildings_Tab_Button" })
            {
                GameObject buttonObject = Child(tabs, button);
                Inspector.Set(buttonObject.AddComponent<WorkerBoardTabButtonController>(), "_button", buttonObject.AddComponent<Button>());
            }

            foreach (SettlementSummaryAttributeType type in new[] { SettlementSummaryAttributeType.Happiness, SettlementSummaryAttributeType.HappinessFaith, SettlementSummaryAttributeType.HappinessProtection })
            {
                GameObject statistic = Child(elements[2].gameObject, type.ToString());
                Inspector.Set(Inspector.Set(statistic.AddComponent<SettlementSummaryStatisticController>(), "_type", type), "_value", Text(statistic, "Value"));
            }

            GameObject settlers = elements[5].gameObject;
            SetRuntimeElements(elements[5], SettlerEntry(), Child(settlers, "List").AddComponent<VerticalLayoutGroup>().transform);
            GameObject settlerInfo = Child(settlers, "Settler_Info");
            settlerInfo.AddComponent<CanvasGroup>();
            Text(settlerInfo, "Settler_Name");
            foreach (SettlementSummaryAttributeType type in System.Enum.GetValues<SettlementSummaryAttributeType>())
            {
                GameObject attribute = Child(settlerInfo, type.ToString());
                Inspector.Set(Inspector.Set(attribute.AddComponent<SettlementSummaryAttributeController>(), "_type", type), "_value", Text(attribute, "Value"));
            }
            Button[] sortingLabels = new[] { "Name", "Home", "Profession", "Health", "Happiness" }.Select(x => Child(settlers, $"Sort_{x}").AddComponent<Button>()).ToArray();
            Inspector.Set(Child(settlers, "List_Controller").AddComponent<SettlementSummaryListUIController>(), "_sortingLabels", sortingLabels);

            GameObject buildings = elements[6].gameObject;
            string[] categories = { "Houses", "Extraction", "Production", "Agriculture", "Breeding", "Military", "Storages" };
            for (int i = 0; i < categories.Length; i++)
            {
                GameObject category = Child(buildings, $"{categories[i]}_Ref");
                PanelElement list = SetRuntimeElements(category.AddComponent<PanelElement>(), BuildingEntry(), category.transform);
                Inspector.Set(Inspector.Set(category.AddComponent<SettlementSummaryBuildingTabRefs>(), "_element", list), "_constructionType", (ConstructionType)i);
            }
            Child(buildings, "Right_Panel").AddComponent<CanvasGroup>();

            GameObject details = elements[7].gameObject;
            Text(details, "Worker_Skill_Text");
            Details(Group(details, "House_Group"), "House_Details_Controller", SettlerEntry(), ConstructionType.House);
            GameObject workplace = Group(details, "Workplace_Group");
            Details(workplace, "Workplace_Details_Controller", Entry<SettlementSummaryWorkerReferences>("Name", "Home", "Profession", "Health", "Happiness").gameObject,
                ConstructionType.Extraction, ConstructionType.Production, ConstructionType.Agriculture, ConstructionType.Breeding);
            Details(Group(workplace, "Crops_Group"), "Crops_Details_Controller",
                Entry<SettlementSummaryFarmingBuildingReferences>("Name", "FieldCount", "FieldsGrowing", "FieldsReady", "FieldsDecayed", "EndAmount").gameObject, ConstructionType.Agriculture);
            Details(Group(workplace, "Breeding_Group"), "Breeding_Details_Controller", BreedingEntry(), ConstructionType.Breeding);
            GameObject military = Group(details, "Military_Group");
            GameObject warriors = Details(military, "Military_Details_Controller",
                Entry<SettlementSummaryWarriorReferences>("Name", "Rank", "Health", "Attack", "Defence", "Salary").gameObject, ConstructionType.Military);
            Text(warriors, "Amount");
            Details(military, "Expeditions_Details_Controller",
                Entry<SettlementSummaryMilitaryBuildingReferences>("Name", "Warriors", "Attack", "Defence", "Time").gameObject, ConstructionType.Military);
            return root;
        }

        public static ManagementSubpanelUiControllerSchemeSO BuildScheme(SoundEvent p_tabSound, SoundEvent p_settlerSound, SoundEvent p_buildingSound)
        {
            SettlementSummaryStatisticsData statisticsData = new SettlementSummaryStatisticsData();
            statisticsData.FaithPointsLevels.AddRange(new[] { Level(0, "Forsaken"), Level(5, "Blessed"), Level(10, "Chosen") });
            statisticsData.ProtectionPointsLevels.AddRange(new[] { Level(0, "Defenceless"), Level(3, "Guarded"), Level(6, "Fortified") });
            SettlementSummaryUiSFXCollection sounds = new SettlementSummaryUiSFXCollection();
            Inspector.Set(Inspector.Set(Inspector.Set(sounds, "_tabButtonSFX", p_tabSound), "_settlerButtonSFX", p_settlerSound), "_buildingButtonSFX", p_buildingSound);

            ManagementSubpanelUiControllerSchemeSO scheme = new ManagementSubpanelUiControllerSchemeSO();
            Inspector.Set(scheme, "_statisticsData", statisticsData);
            Inspector.Set(scheme, "_sfxCollection", sounds);
            string[][] labels = { new[] { "_homelessText", "Homeless" }, new[] { "_noProfessionText", "No profession" }, new[] { "_maleText", "Male" }, new[] { "_femaleText", "Female" },
                new[] { "_healthyText", "Healthy" }, new[] { "_sickText", "Sick" }, new[] { "_verySickText", "Very sick" } };
            foreach (string[] label in labels)
            {
                Inspector.Set(scheme, label[0], new LocalizedString(label[1]));
            }
            return scheme;
        }

        /// <summary>The first T in the panel whose object has that name.</summary>
        public static T Find<T>(GameObject p_panel, string p_name) where T : Component
        {
            return p_panel.GetComponentsInChildren<T>().First(x => x.gameObject.name == p_name);
        }

        /// <summary>The texts under an entry, in order, joined by " | ".</summary>
        public static string Texts(GameObject p_entry)
        {
            return string.Join(" | ", p_entry.GetComponentsInChildren<TextMeshProUGUI>().Select(x => x.text));
        }

        /// <summary>Each runtime entry of the named element as its texts.</summary>
        public static List<string> Rows(GameObject p_panel, string p_element)
        {
            return Find<PanelElement>(p_panel, p_element).RuntimeElements.Select(Texts).ToList();
        }

        /// <summary>The settlers list as shown, sorted.</summary>
        public static List<Transform> SettlerList(GameObject p_panel)
        {
            Transform list = Find<VerticalLayoutGroup>(p_panel, "List").transform;
            return Enumerable.Range(0, list.childCount).Select(list.GetChild).ToList();
        }

        private static SettlementSummaryStatisticsData.PointsLevel Level(int p_threshold, string p_name)
        {
            return new SettlementSummaryStatisticsData.PointsLevel { PointsThreshold = p_threshold, LevelName = new LocalizedString(p_name) };
        }

        private static GameObject Child(GameObject p_parent, string p_name)
        {
            GameObject child = new GameObject(p_name);
            child.transform.SetParent(p_parent.transform);
            return child;
        }

        private static GameObject Group(GameObject p_parent, string p_name)
        {
            return Child(p_parent, p_name).AddComponent<CanvasGroup>().gameObject;
        }

        private static TextMeshProUGUI Text(GameObject p_parent, string p_name)
        {
            return Child(p_parent, p_name).AddComponent<TextMeshProUGUI>();
        }

        private static PanelElement SetRuntimeElements(PanelElement p_element, GameObject p_prefab, Transform p_parent)
        {
            return Inspector.Set(Inspector.Set(p_element, "_runtimeElementPrefab", p_prefab), "_runtimeElementsParent", p_parent);
        }

        private static GameObject Details(GameObject p_parent, string p_name, GameObject p_entryPrefab, params ConstructionType[] p_types)
        {
            GameObject details = Child(p_parent, p_name);
            PanelElement element = SetRuntimeElements(details.AddComponent<PanelElement>(), p_entryPrefab, details.transform);
            SettlementSummaryBuildingDetailsController controller = details.AddComponent<SettlementSummaryBuildingDetailsController>();
            Inspector.Set(Inspector.Set(Inspector.Set(controller, "_element", element), "_title", Text(details, "Title")), "_constructionType", p_types.ToList());
            return details;
        }

        /// <summary>An entry prefab whose serialized field _text points at its text object named Text.</summary>
        private static T Entry<T>(params string[] p_texts) where T : Component
        {
            T entry = new GameObject(typeof(T).Name).AddComponent<T>();
            foreach (string text in p_texts)
            {
                Inspector.Set(entry, "_" + char.ToLower(text[0]) + text.Substring(1), Text(entry.gameObject, text));
            }
            return entry;
        }

        private static GameObject SettlerEntry()
        {
            SettlementSummarySettlerReferences entry = Entry<SettlementSummarySettlerReferences>("Name", "Home", "Profession", "Health", "Happiness");
            return Inspector.Set(entry, "_button", entry.gameObject.AddComponent<Button>()).gameObject;
        }

        private static GameObject BuildingEntry()
        {
            SettlementSummaryBuildingReferences entry = Entry<SettlementSummaryBuildingReferences>("Name", "SettlerCount", "Happiness", "TotalChestWeight", "WorkEfficiency");
            return Inspector.Set(entry, "_button", entry.gameObject.AddComponent<Button>()).gameObject;
        }

        private static GameObject BreedingEntry()
        {
            SettlementSummaryBreedingBuildingReferencesProduct product = Entry<SettlementSummaryBreedingBuildingReferencesProduct>("ProductAmount");
            Inspector.Set(product, "_productIcon", Child(product.gameObject, "ProductIcon").AddComponent<Image>());
            SettlementSummaryBreedingBuildingReferences entry = Entry<SettlementSummaryBreedingBuildingReferences>("Name", "OwnedAmount", "RequiredFood");
            Inspector.Set(entry, "_requiredFoodIcon", Child(entry.gameObject, "RequiredFoodIcon").AddComponent<Image>());
            GameObject production = Child(entry.gameObject, "Production");
            Inspector.Set(entry, "_production", SetRuntimeElements(production.AddComponent<PanelElement>(), product.gameObject, production.transform));
            return entry.gameObject;
        }
    }
}
