/*
 * Shows one settlement figure, chosen by the inspector-set _type, as a level name in the _value
 * text. Initialize must run first: it fetches the happiness, gods, raids and settlement AI
 * managers from the scene container and keeps the threshold tables. Show stores the house,
 * activates the object and refreshes. Tick refreshes only when asked and while a house is set, and
 * OnHide clears the house and deactivates the object. Refresh turns happiness into a name through
 * the happiness manager's level data, and turns faith and protection into a name through the
 * threshold lists via GetLevelName.
 */
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Construction.Logic;
using ElleLia.VF.Gods.Logic;
using ElleLia.VF.Raids.Logic;
using ElleLia.VF.Settlement.Logic;
using ElleLia.VF.Settlement.Summary.Data;
using TMPro;
using UnityEngine;

namespace ElleLia.VF.Settlement.Summary.Presentation
{
    /// <summary>
    /// One figure of the general tab, computed for the house that is shown.
    /// </summary>
    public class SettlementSummaryStatisticController : MonoBehaviour
    {
        [SerializeField]
        private SettlementSummaryAttributeType _type;
        [SerializeField]
        private TextMeshProUGUI _value;

        private IHappinessSceneManager _happinessSceneManager;
        private IGodsSceneManager _godsSceneManager;
        private IRaidsSceneManager _raidsSceneManager;
        private ISettlementAiSceneManager _settlementAiSceneManager;
        private SettlementSummaryStatisticsData _statisticsData;
        private HouseObjectManager _house;

        public void Initialize(SceneContainer p_sceneContainer, SettlementSummaryStatisticsData p_statisticsData)
        {
            _happinessSceneManager = p_sceneContainer.GetElement<IHappinessSceneManager>(true);
            _godsSceneManager = p_sceneContainer.GetElement<IGodsSceneManager>(true);
            _raidsSceneManager = p_sceneContainer.GetElement<IRaidsSceneManager>(true);
            _settlementAiSceneManager = p_sceneContainer.GetElement<ISettlementAiSceneManager>(true);
            _statisticsData = p_statisticsData;
        }

        public void Show(HouseObjectManager p_house)
        {
            _house = p_house;
            gameObject.SetActive(true);
            Refresh();
        }

        public void Tick(bool p_refresh)
        {
            if (p_refresh && _house != null)
            {
                Refresh();
            }
        }

        public void OnHide()
        {
            _house = null;
            gameObject.SetActive(false);
        }

        private void Refresh()
        {
            switch (_type)
            {
                case SettlementSummaryAttributeType.Happiness:
                    int happiness = _happinessSceneManager.GetAverageSettlersHappiness(_house.SettlersController.Settlers);
                    _value.text = _happinessSceneManager.GetHappinessLevelData(happiness).Name;
                    break;
                case SettlementSummaryAttributeType.HappinessFaith:
                    int[] favorPoints = _godsSceneManager.GetFavorsPoints();
                    // The 1.0f factor makes the division float, so favor points {3, 8} average
                    // 5.5, which Mathf.RoundToInt turns into 6 where integer division would give
                    // 5.
                    _value.text = GetLevelName(_statisticsData.FaithPointsLevels, Mathf.RoundToInt((1.0f * favorPoints.Sum()) / favorPoints.Length));
                    break;
                case SettlementSummaryAttributeType.HappinessProtection:
                    float totalProtection = _raidsSceneManager.Warriors.Sum(x => x.PowerPoints);
                    // Protection per settlement object is the warriors' summed power points
                    // divided by the number of the settlement AI manager's objects; for example,
                    // 14 power over 4 objects is 3.5, which rounds to 4.
                    _value.text = GetLevelName(_statisticsData.ProtectionPointsLevels, Mathf.RoundToInt(totalProtection / _settlementAiSceneManager.Objects.Count));
                    break;
            }
        }

        /// <summary>The name of the highest level whose threshold p_points reaches.</summary>
        private static string GetLevelName(List<SettlementSummaryStatisticsData.PointsLevel> p_levels, int p_points)
        {
            // The threshold lists need not be sorted: thresholds 10, 0 and 5 with 7 points keep 0
            // and 5, order them, and take the level at 5.
            return p_levels.Where(x => x.PointsThreshold <= p_points).OrderBy(x => x.PointsThreshold).LastOrDefault().LevelName.GetLocalizedString();
        }
    }
}
