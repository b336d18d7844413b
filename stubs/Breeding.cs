// Stand-in for the game's animal husbandry: the animals a husbandry holds and what their kind needs and gives.
using System.Collections.Generic;
using ElleLia.VF.Breeding.Data;
using ElleLia.VF.Construction.Logic;
using ElleLia.VF.Items.Data;
using UnityEngine;

namespace ElleLia.VF.Breeding.Data
{
    public class AnimalSchemeSO : ScriptableObject
    {
        public string Name { get; set; }

        public List<ItemReference> RenewableResources { get; } = new List<ItemReference>();

        public bool RequiresFeeding { get; set; }

        /// <summary>Feed for one animal.</summary>
        public int FeedAmount { get; set; }
    }

    public class AnimalData
    {
        public AnimalSchemeSO Scheme { get; set; }
    }
}

namespace ElleLia.VF.Breeding.Logic
{
    public interface IHusbandryObjectManager
    {
        List<IAnimalObjectManager> Animals { get; }
    }

    public interface IAnimalObjectManager
    {
        AnimalData Data { get; }
    }

    public class HusbandryObjectManager : WorkplaceBuildingManager, IHusbandryObjectManager
    {
        public List<IAnimalObjectManager> Animals { get; } = new List<IAnimalObjectManager>();
    }

    public class AnimalObjectManager : IAnimalObjectManager
    {
        public AnimalData Data { get; } = new AnimalData();
    }
}
