/*
 * Plain serializable holder for three sound events, for the tab, settler and building buttons, set
 * in the inspector of whatever object embeds it and exposed read-only.
 */
using System;
using SoundEngine;
using UnityEngine;

namespace ElleLia.VF.Settlement.Summary.Presentation
{
    [Serializable]
    public class SettlementSummaryUiSFXCollection
    {
        [SerializeField]
        private SoundEvent _tabButtonSFX;
        [SerializeField]
        private SoundEvent _settlerButtonSFX;
        [SerializeField]
        private SoundEvent _buildingButtonSFX;

        public SoundEvent TabButtonSFX => _tabButtonSFX;

        public SoundEvent SettlerButtonSFX => _settlerButtonSFX;

        public SoundEvent BuildingButtonSFX => _buildingButtonSFX;
    }
}
