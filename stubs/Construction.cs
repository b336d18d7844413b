// Stand-in for the game's constructions: the seven categories, a construction with its site, and the
// implementers that the panel tells apart (house, workplace, and a building with no settlers).
using System.Collections.Generic;
using ElleLia.VF.Settlement.Data;
using ElleLia.VF.Settlement.Logic;
using UnityEngine;

namespace ElleLia.VF.Construction.Logic
{
    public enum ConstructionType
    {
        House,
        Extraction,
        Production,
        Agriculture,
        Breeding,
        Military,
        Storage
    }

    public interface IConstruction
    {
        ConstructionBlueprint Blueprint { get; }

        IConstructionImplementer Implementer { get; }

        ConstructionSite Site { get; }
    }

    public class Construction : IConstruction
    {
        public ConstructionBlueprint Blueprint { get; set; }

        public IConstructionImplementer Implementer { get; set; }

        public ConstructionSite Site { get; set; }
    }

    public class ConstructionBlueprint
    {
        public string Name { get; set; }
    }

    public class ConstructionSite
    {
        public List<FunctionalObject> FunctionalObjects { get; } = new List<FunctionalObject>();
    }

    public class FunctionalObject
    {
        public FunctionalObjectReferences References { get; } = new FunctionalObjectReferences();
    }

    public class FunctionalObjectReferences
    {
        public GameObject Object { get; set; }
    }

    public interface IConstructionImplementer
    {
    }

    public interface IWorkplaceBuilingManager : IConstructionImplementer
    {
        SettlerProfessionSO SettlersProfession { get; }
    }

    public class WorkplaceBuildingManager : IWorkplaceBuilingManager, IWorkplaceSettlersControllable, IWorkplaceEfficiencyControllable
    {
        public SettlerProfessionSO SettlersProfession { get; set; }

        public WorkplaceSettlersController SettlersController { get; } = new WorkplaceSettlersController();

        public EfficiencyController EfficiencyController { get; } = new EfficiencyController();
    }

    public class HouseObjectManager : IConstructionImplementer, ISettlersControllable
    {
        public IConstruction Construction { get; set; }

        public SettlersController SettlersController { get; } = new SettlersController();
    }

    /// <summary>A building that holds no settlers of its own, such as a barracks or a storage.</summary>
    public class BuildingObjectManager : IConstructionImplementer
    {
    }
}
