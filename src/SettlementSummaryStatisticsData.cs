/*
 * Asset holding two threshold tables, one for faith points and one for protection points. Each
 * entry pairs a minimum point count with a localized level name, and the statistic controller
 * shows the highest entry whose threshold a computed value reaches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Localization;

namespace ElleLia.VF.Settlement.Summary.Presentation
{
    public class SettlementSummaryStatisticsData : ScriptableObject
    {
        [SerializeField]
        private List<PointsLevel> _faithPointsLevels = new List<PointsLevel>();
        [SerializeField]
        private List<PointsLevel> _protectionPointsLevels = new List<PointsLevel>();

        public List<PointsLevel> FaithPointsLevels => _faithPointsLevels;

        public List<PointsLevel> ProtectionPointsLevels => _protectionPointsLevels;

        [Serializable]
        public struct PointsLevel
        {
            public int PointsThreshold;
            public LocalizedString LevelName;
        }
    }
}
