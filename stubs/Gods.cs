// Stand-in for the game's gods and rituals: they give back the favor points and modifier the scene sets.
using ElleLia.VF.Settlement.Data;

namespace ElleLia.VF.Gods.Logic
{
    public interface IGodsSceneManager
    {
        int[] GetFavorsPoints();
    }

    public interface IRitualsSceneManager
    {
        int GetHappinessModifier(HappinessConfig p_config);
    }

    public class GodsSceneManager : IGodsSceneManager
    {
        public int[] FavorsPoints { get; set; } = new int[0];

        public int[] GetFavorsPoints() => FavorsPoints;
    }

    public class RitualsSceneManager : IRitualsSceneManager
    {
        public int HappinessModifier { get; set; }

        public int GetHappinessModifier(HappinessConfig p_config) => HappinessModifier;
    }
}
