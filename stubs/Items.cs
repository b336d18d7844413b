// Stand-in for the game's items and inventories: an item with its icon, an amount range, and a
// lootable object's inventory with the weight it holds.
using UnityEngine;

namespace ElleLia.VF.Items.Data
{
    public class ItemSchemeSO : ScriptableObject
    {
        public ItemData Data { get; } = new ItemData();
    }

    public class ItemData
    {
        public Sprite Icon { get; set; }
    }

    public class ItemReference
    {
        public ItemSchemeSO ItemScheme { get; set; }

        public int MinAmount { get; set; }

        public int MaxAmount { get; set; }

        /// <summary>The amount for p_count of them: "min-max", or one number when the two are equal.</summary>
        public string GetAmountStringWithRange(int p_count)
        {
            return MinAmount == MaxAmount ? $"{MinAmount * p_count}" : $"{MinAmount * p_count}-{MaxAmount * p_count}";
        }
    }
}

namespace ElleLia.VF.Items.Inventory.Logic
{
    public interface ILootableObjectManager
    {
        Inventory Inventory { get; }
    }

    public class LootableObjectManager : ILootableObjectManager
    {
        public Inventory Inventory { get; set; }
    }

    public class Inventory
    {
        public float TotalWeight { get; set; }
    }
}
