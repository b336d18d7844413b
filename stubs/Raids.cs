// Stand-in for the game's raids: warriors, sectors with their expeditions, and boats, as the scene sets them.
using System.Collections.Generic;
using ElleLia.VF.Raids.Data;
using ElleLia.VF.Settlement.Data;
using ElleLia.VF.Settlement.Logic;

namespace ElleLia.VF.Raids.Data
{
    public class WarriorRank
    {
        public string Name { get; set; }

        public int Wage { get; set; }
    }

    public class ExpeditionDefinition
    {
        public string Name { get; set; }
    }
}

namespace ElleLia.VF.Raids.Logic
{
    public interface IRaidsSceneManager
    {
        List<WarriorController> Warriors { get; }

        List<SectorController> Sectors { get; }

        BoatsController BoatsController { get; }

        int GetHappinessModifier(HappinessConfig p_config);
    }

    public class RaidsSceneManager : IRaidsSceneManager
    {
        public List<WarriorController> Warriors { get; } = new List<WarriorController>();

        public List<SectorController> Sectors { get; } = new List<SectorController>();

        public BoatsController BoatsController { get; set; }

        public int HappinessModifier { get; set; }

        public int GetHappinessModifier(HappinessConfig p_config) => HappinessModifier;
    }

    public class BoatsController
    {
        public int MaxBoats { get; set; }
    }

    public class WarriorController
    {
        public ISettlerAiManager Settler { get; set; }

        public int Level { get; set; }

        public WarriorRank Rank { get; set; }

        public int PowerPoints { get; set; }

        public int DefencePoints { get; set; }
    }

    public class SectorController
    {
        public List<ExpeditionController> Expeditions { get; } = new List<ExpeditionController>();
    }

    public class ExpeditionController
    {
        public bool IsRunning { get; set; }

        public ExpeditionDefinition Definition { get; set; }

        public WarriorController[] Warriors { get; set; }

        public int PowerPoints { get; set; }

        public int DefencePoints { get; set; }

        /// <summary>In minutes.</summary>
        public int Time { get; set; }
    }
}
