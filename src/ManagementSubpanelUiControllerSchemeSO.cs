/*
 * Holds the inspector-set statistics data, localized labels and sound collection for the
 * management subpanel, and passes them on to a new ManagementSubpanelUiController when a panel
 * controller is requested. The base data is passed through by reference.
 */
using ElleLia.Core.UI.Logic;
using ElleLia.Core.UI.Presentation;
using ElleLia.VF.Settlement.Summary.Presentation;
using ElleLia.VF.UI.Presentation;
using UnityEngine;
using UnityEngine.Localization;

namespace ElleLia.VF.Management.Presentation
{
    /// <summary>
    /// The asset is created from the UI/Gameplay menu path given here.
    /// </summary>
    [CreateAssetMenu(menuName = "UI/Gameplay/Management Subpanel Controller Scheme")]
    public class ManagementSubpanelUiControllerSchemeSO : SubpanelUIControllerSchemeSO
    {
        /// <summary>
        /// These serialized values are given to every controller this asset creates; no controller
        /// gets its own copy from this asset.
        /// </summary>
        [SerializeField]
        private SettlementSummaryStatisticsData _statisticsData;
        [SerializeField]
        private LocalizedString _homelessText;
        [SerializeField]
        private LocalizedString _noProfessionText;
        [SerializeField]
        private LocalizedString _maleText;
        [SerializeField]
        private LocalizedString _femaleText;
        [SerializeField]
        private LocalizedString _healthyText;
        [SerializeField]
        private LocalizedString _sickText;
        [SerializeField]
        private LocalizedString _verySickText;
        [SerializeField]
        private SettlementSummaryUiSFXCollection _sfxCollection;
        public override PanelController CreatePanelController(ref PanelControllerBaseData p_baseData)
        {
            // Arguments are matched by position, not by name: reordering these fields here
            // changes which label appears where.
            return new ManagementSubpanelUiController(ref p_baseData, _statisticsData, _homelessText, _noProfessionText, _maleText, _femaleText, _healthyText, _sickText, _verySickText, _sfxCollection);
        }
    }
}
