// Stand-in for the game's settlement: settlers and what they hold, the happiness rules, the settlement's
// managers and the settler-holding parts of buildings. Properties hold what the scene sets.
using System;
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Construction.Logic;
using ElleLia.VF.Settlement.Data;
using UnityEngine;

namespace ElleLia.VF.Settlement.Data
{
    [Flags]
    public enum SettlerFlags
    {
        None = 0,
        Travelling = 1
    }

    public enum SicknessState
    {
        Healthy,
        Sick,
        VerySick
    }

    public enum Gender
    {
        Male,
        Female
    }

    public class SettlerAttributeSO : ScriptableObject
    {
        public UintID ID { get; set; }

        public string Name { get; set; }
    }

    public class SettlerAttributesDatabaseSO : ScriptableObject
    {
        public List<SettlerAttributeSO> Elements { get; } = new List<SettlerAttributeSO>();

        public SettlerAttributeSO GetElementByID(UintID p_id) => Elements.First(x => x.ID.Equals(p_id));
    }

    public class SettlerProfessionSO : ScriptableObject
    {
        public string Name { get; set; }

        public SettlerAttributeSO Attribiute { get; set; }
    }

    public class HappinessConfig
    {
        public List<HappinessLevel> HappinessLevels { get; } = new List<HappinessLevel>();
    }

    public class HappinessLevel
    {
        public string Name { get; set; }

        /// <summary>The lowest (x) and highest (y) happiness of the level.</summary>
        public Vector2 Range { get; set; }
    }
}

namespace ElleLia.VF.Settlement.Logic
{
    public interface ISettlerAiManager
    {
        SettlerBaseInfo BaseInfo { get; }

        HouseObjectManager House { get; }

        Container Container { get; }

        SettlerSickness Sickness { get; }

        SettlerHappiness Happiness { get; }

        SettlerAttributes Attributes { get; }

        SettlerNeeds Needs { get; }

        SettlerFlags Flags { get; }
    }

    public class SettlerAiManager : ISettlerAiManager
    {
        public SettlerBaseInfo BaseInfo { get; } = new SettlerBaseInfo();

        public HouseObjectManager House { get; set; }

        public Container Container { get; } = new Container();

        public SettlerSickness Sickness { get; } = new SettlerSickness();

        public SettlerHappiness Happiness { get; } = new SettlerHappiness();

        public SettlerAttributes Attributes { get; } = new SettlerAttributes();

        public SettlerNeeds Needs { get; } = new SettlerNeeds();

        public SettlerFlags Flags { get; set; }
    }

    public class SettlerBaseInfo
    {
        public string Name { get; set; }

        public Gender Gender { get; set; }
    }

    public class SettlerSickness
    {
        public SicknessState State { get; set; }
    }

    public class SettlerHappiness
    {
        public int Value { get; set; }

        public HappinessLevel HappinessLevel { get; set; }
    }

    public class SettlerAttributes
    {
        public Dictionary<SettlerAttributeSO, int> Levels { get; } = new Dictionary<SettlerAttributeSO, int>();

        public int GetAttributeLevel(SettlerAttributeSO p_attribute) => Levels.GetValueOrDefault(p_attribute);
    }

    public class SettlerNeeds
    {
        public SettlerConsumption Consumption { get; } = new SettlerConsumption();
    }

    /// <summary>The share of each need that the settler got, from 0 to 1.</summary>
    public class SettlerConsumption
    {
        public float NutritionConsumed { get; set; }

        public float FuelConsumed { get; set; }

        public float HydrationConsumed { get; set; }

        public float MedsConsumed { get; set; }

        public float ClothingConsumed { get; set; }
    }

    public interface IHappinessSceneManager
    {
        HappinessConfig Config { get; }

        HappinessLevel GetHappinessLevelData(int p_happiness);

        int GetAverageSettlersHappiness(IEnumerable<ISettlerAiManager> p_settlers);

        int GetHouseHappinessModifier(ISettlerAiManager p_settler, out string p_tooltip);

        int GetSicknessHappinessModifier(ISettlerAiManager p_settler, out string p_tooltip);

        int GetProfessionHappinessModifier(ISettlerAiManager p_settler, out string p_tooltip);

        int GetNutritionConsumptionHappinessModifier(ISettlerAiManager p_settler);

        int GetFuelConsumptionHappinessModifier(ISettlerAiManager p_settler);

        int GetHydrationConsumptionHappinessModifier(ISettlerAiManager p_settler);

        int GetMedsConsumptionHappinessModifier(ISettlerAiManager p_settler);

        int GetClothingConsumptionHappinessModifier(ISettlerAiManager p_settler);
    }

    /// <summary>Plain happiness rules, each on the settler's own state.</summary>
    public class HappinessSceneManager : IHappinessSceneManager
    {
        public HappinessConfig Config { get; } = new HappinessConfig();

        public HappinessLevel GetHappinessLevelData(int p_happiness) =>
            Config.HappinessLevels.FirstOrDefault(x => p_happiness >= x.Range.x && p_happiness <= x.Range.y);

        public int GetAverageSettlersHappiness(IEnumerable<ISettlerAiManager> p_settlers) =>
            p_settlers.Any() ? Mathf.RoundToInt((float)p_settlers.Average(x => x.Happiness.Value)) : 0;

        public int GetHouseHappinessModifier(ISettlerAiManager p_settler, out string p_tooltip)
        {
            p_tooltip = p_settler.House != null ? "Has a home" : "Homeless";
            return p_settler.House != null ? 1 : -1;
        }

        public int GetSicknessHappinessModifier(ISettlerAiManager p_settler, out string p_tooltip)
        {
            p_tooltip = p_settler.Sickness.State.ToString();
            return -(int)p_settler.Sickness.State;
        }

        public int GetProfessionHappinessModifier(ISettlerAiManager p_settler, out string p_tooltip)
        {
            bool employed = p_settler.Container.GetElement<IWorkplaceAiManager>(false)?.Workplace != null;
            p_tooltip = employed ? "Employed" : "Unemployed";
            return employed ? 1 : -1;
        }

        public int GetNutritionConsumptionHappinessModifier(ISettlerAiManager p_settler) => GetConsumptionModifier(p_settler.Needs.Consumption.NutritionConsumed);

        public int GetFuelConsumptionHappinessModifier(ISettlerAiManager p_settler) => GetConsumptionModifier(p_settler.Needs.Consumption.FuelConsumed);

        public int GetHydrationConsumptionHappinessModifier(ISettlerAiManager p_settler) => GetConsumptionModifier(p_settler.Needs.Consumption.HydrationConsumed);

        public int GetMedsConsumptionHappinessModifier(ISettlerAiManager p_settler) => GetConsumptionModifier(p_settler.Needs.Consumption.MedsConsumed);

        public int GetClothingConsumptionHappinessModifier(ISettlerAiManager p_settler) => GetConsumptionModifier(p_settler.Needs.Consumption.ClothingConsumed);

        private static int GetConsumptionModifier(float p_consumed) => Mathf.RoundToInt(p_consumed * 2) - 1;
    }

    public interface ISettlementSceneManager
    {
        HouseObjectManager PlayerHouse { get; }
    }

    public class SettlementSceneManager : ISettlementSceneManager
    {
        public HouseObjectManager PlayerHouse { get; set; }

        public SettlersSceneManager Settlers { get; } = new SettlersSceneManager();

        public ConstructionsSceneManager Constructions { get; } = new ConstructionsSceneManager();
    }

    public interface ISettlersSceneManager
    {
        List<ISettlerAiManager> AliveSettlers { get; }
    }

    public class SettlersSceneManager : ISettlersSceneManager
    {
        public List<ISettlerAiManager> AliveSettlers { get; } = new List<ISettlerAiManager>();
    }

    public class ConstructionsSceneManager
    {
        /// <summary>Every construction type has its list, empty or not.</summary>
        public Dictionary<ConstructionType, List<IConstruction>> ConstructionsLookup { get; } =
            Enum.GetValues<ConstructionType>().ToDictionary(x => x, x => new List<IConstruction>());
    }

    public interface ISettlementAiSceneManager
    {
        List<object> Objects { get; }
    }

    public class SettlementAiSceneManager : ISettlementAiSceneManager
    {
        public List<object> Objects { get; } = new List<object>();
    }

    public interface IWorkplaceAiManager
    {
        IWorkplaceBuilingManager Workplace { get; }
    }

    public class WorkplaceAiManager : IWorkplaceAiManager
    {
        public ISettlerAiManager Settler { get; set; }

        public IWorkplaceBuilingManager Workplace { get; set; }
    }

    public interface ISettlersControllable
    {
        SettlersController SettlersController { get; }
    }

    public class SettlersController
    {
        public List<ISettlerAiManager> Settlers { get; } = new List<ISettlerAiManager>();

        public int MaxSettlerCount { get; set; }
    }

    public interface IWorkplaceSettlersControllable
    {
        WorkplaceSettlersController SettlersController { get; }
    }

    public class WorkplaceSettlersController
    {
        public List<WorkplaceAiManager> Settlers { get; } = new List<WorkplaceAiManager>();

        public int MaxSettlerCount { get; set; }
    }

    public interface IWorkplaceEfficiencyControllable
    {
        EfficiencyController EfficiencyController { get; }
    }

    public class EfficiencyController
    {
        /// <summary>From 0 to 1.</summary>
        public float Efficiency { get; set; }
    }
}
