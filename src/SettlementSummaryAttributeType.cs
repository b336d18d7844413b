/*
 * The kinds of row in a settler's details. Serialized fields store these as numbers, so reordering
 * the members remaps existing assets.
 */
namespace ElleLia.VF.Settlement.Summary.Data
{
    public enum SettlementSummaryAttributeType
    {
        Gender,
        Strength,
        Skill,
        Perception,
        Agility,
        Endurance,
        Happiness,
        HappinessHouse,
        HappinessFaith,
        HappinessHealth,
        HappinesssProfession,
        HappinessProtection,
        HappinessNutrition,
        HappinessFuel,
        HappinessHydration,
        HappinessMeds,
        HappinessClothing
    }
}
