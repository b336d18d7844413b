// Stand-in for the game's agriculture: a farm's fields, the crop each holds and how far it has grown.
using System.Collections.Generic;
using System.Linq;
using ElleLia.VF.Agriculture.Data;
using ElleLia.VF.Construction.Logic;
using UnityEngine;

namespace ElleLia.VF.Agriculture.Data
{
    public class AgricultureSchemeSO : ScriptableObject
    {
        public string Name { get; set; }

        public List<ScriptableObject> StageConfigs { get; } = new List<ScriptableObject>();

        public T GetStageConfig<T>() where T : ScriptableObject => StageConfigs.OfType<T>().FirstOrDefault();
    }

    public class AgricultureGrowthStageConfigSO : ScriptableObject
    {
        public int CropsAmount { get; set; }
    }

    public enum FieldGrowthState
    {
        Growing,
        Grown,
        Spoiled
    }

    public struct FieldsInformation
    {
        public int GrowingAmount;
        public int GrowthAmount;
        public int SpoiledAmount;
    }
}

namespace ElleLia.VF.Agriculture.Logic
{
    public interface IFarmshedObjectManager
    {
        FieldsController FieldsController { get; }
    }

    public class FarmshedObjectManager : WorkplaceBuildingManager, IFarmshedObjectManager
    {
        public FieldsController FieldsController { get; } = new FieldsController();
    }

    public class FieldsController
    {
        public List<AgricultureInteractableManager> Fields { get; } = new List<AgricultureInteractableManager>();

        /// <summary>How many of the scheme's fields are growing, grown and spoiled.</summary>
        public FieldsInformation GetFieldsInformation(AgricultureSchemeSO p_scheme)
        {
            List<AgricultureInteractableManager> fields = Fields.Where(x => x?.CurrentScheme == p_scheme).ToList();
            return new FieldsInformation
            {
                GrowingAmount = fields.Count(x => x.State == FieldGrowthState.Growing),
                GrowthAmount = fields.Count(x => x.State == FieldGrowthState.Grown),
                SpoiledAmount = fields.Count(x => x.State == FieldGrowthState.Spoiled)
            };
        }
    }

    public class AgricultureInteractableManager
    {
        public AgricultureSchemeSO CurrentScheme { get; set; }

        public FieldGrowthState State { get; set; }
    }
}
