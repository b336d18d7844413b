using ElleLia.Core.UI.Logic;
using ElleLia.Core.UI.Presentation;
using ElleLia.VF.Settlement.Summary;
using ElleLia.VF.Settlement.Summary.Presentation;
using UnityEngine.Localization;

namespace ElleLia.VF.Management.Presentation
{
    public class ManagementSubpanelUiController : SettlementSummaryUiControllerBase<ManagementUnitIndividualData>
    {
        /// <summary>
        /// Adds no behaviour of its own and only fixes the item type to
        /// ManagementUnitIndividualData. The base data is forwarded by ref, and the arguments are
        /// forwarded in the same order, so the base receives each label exactly as the scheme
        /// supplies it.
        /// </summary>
        public ManagementSubpanelUiController(ref PanelControllerBaseData p_panelControllerBaseData, SettlementSummaryStatisticsData p_statisticsData, LocalizedString p_growthTextReference, LocalizedString p_secondaryProfessionsTextReference, LocalizedString p_maleTextReference, LocalizedString p_femaleTextReference, LocalizedString p_healthyTextReference, LocalizedString p_sickTextReference, LocalizedString p_verySickTextReference, SettlementSummaryUiSFXCollection p_sfxCollection) : base(ref p_panelControllerBaseData, p_statisticsData, p_growthTextReference, p_secondaryProfessionsTextReference, p_maleTextReference, p_femaleTextReference, p_healthyTextReference, p_sickTextReference, p_verySickTextReference, p_sfxCollection) { }
    }
}
