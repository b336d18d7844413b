// Stand-in for the game scene: one of each manager that the panel looks up, registered in a SceneContainer
// (the localization manager and the attributes database in its project), exposed for filling, with a
// main camera.
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Input.Logic;
using ElleLia.Core.Localization.Logic;
using ElleLia.VF.Construction.Logic;
using ElleLia.VF.DateTime.Logic;
using ElleLia.VF.Gods.Logic;
using ElleLia.VF.Items.Inventory.Logic;
using ElleLia.VF.Raids.Logic;
using ElleLia.VF.Settlement.Data;
using ElleLia.VF.Settlement.Logic;
using UnityEngine;

namespace Stubs
{
    public class ManagementScene
    {
        public ManagementScene()
        {
            string[] attributes = { "Endurance", "Agility", "Intelligence", "Strength", "Perception" };
            for (uint i = 0; i < attributes.Length; i++)
            {
                Attributes.Elements.Add(new SettlerAttributeSO { ID = new UintID(1572864u + i), Name = attributes[i] });
            }
            Project.AddElement(new LocalizationProjectManager());
            Project.Databases.AddElement(Attributes);
            Container = new SceneContainer(Project);
            foreach (object manager in new object[] { Input, Settlement, Settlement.Settlers, Happiness, Gods, Rituals, Raids, SettlementAi, DateTime })
            {
                Container.AddElement(manager);
            }
            Camera.main ??= new GameObject("Main_Camera").AddComponent<Camera>();
        }

        public ProjectContainer Project { get; } = new ProjectContainer();

        public SceneContainer Container { get; }

        public SettlerAttributesDatabaseSO Attributes { get; } = new SettlerAttributesDatabaseSO();

        public InputSceneManager Input { get; } = new InputSceneManager();

        public SettlementSceneManager Settlement { get; } = new SettlementSceneManager();

        public HappinessSceneManager Happiness { get; } = new HappinessSceneManager();

        public GodsSceneManager Gods { get; } = new GodsSceneManager();

        public RitualsSceneManager Rituals { get; } = new RitualsSceneManager();

        public RaidsSceneManager Raids { get; } = new RaidsSceneManager();

        public SettlementAiSceneManager SettlementAi { get; } = new SettlementAiSceneManager();

        public DateTimeSceneManager DateTime { get; } = new DateTimeSceneManager();

        public SettlerAttributeSO Attribute(string p_name) => Attributes.Elements.First(x => x.Name == p_name);

        /// <summary>Happiness levels must be set first: the settler's level is taken from them.</summary>
        public SettlerAiManager AddSettler(string p_name, int p_happiness, HouseObjectManager p_house = null, WorkplaceBuildingManager p_workplace = null)
        {
            SettlerAiManager settler = new SettlerAiManager { House = p_house };
            settler.BaseInfo.Name = p_name;
            settler.Happiness.Value = p_happiness;
            settler.Happiness.HappinessLevel = Happiness.GetHappinessLevelData(p_happiness);
            p_house?.SettlersController.Settlers.Add(settler);
            if (p_workplace != null)
            {
                WorkplaceAiManager workplaceAi = new WorkplaceAiManager { Settler = settler, Workplace = p_workplace };
                settler.Container.AddElement(workplaceAi);
                p_workplace.SettlersController.Settlers.Add(workplaceAi);
            }
            Settlement.Settlers.AliveSettlers.Add(settler);
            return settler;
        }

        public Construction AddConstruction(ConstructionType p_type, string p_name, IConstructionImplementer p_implementer)
        {
            Construction construction = new Construction { Blueprint = new ConstructionBlueprint { Name = p_name }, Implementer = p_implementer, Site = new ConstructionSite() };
            if (p_implementer is HouseObjectManager house)
            {
                house.Construction = construction;
            }
            Settlement.Constructions.ConstructionsLookup[p_type].Add(construction);
            return construction;
        }

        /// <summary>A functional object on the construction's site whose installer holds a lootable with that inventory.</summary>
        public void AddLootable(IConstruction p_construction, Inventory p_inventory)
        {
            FunctionalObject functionalObject = new FunctionalObject();
            functionalObject.References.Object = new GameObject("Lootable");
            functionalObject.References.Object.AddComponent<ObjectInstaller>().ObjectContainer.AddElement(new LootableObjectManager { Inventory = p_inventory });
            p_construction.Site.FunctionalObjects.Add(functionalObject);
        }
    }
}
