/*
 * Ties a details section to its title text, a PanelElement for its rows and the construction types
 * it covers. Because the types are a list, one section can serve several of them.
 */
using System.Collections.Generic;
using ElleLia.Core.UI.Presentation;
using ElleLia.VF.Construction.Logic;
using TMPro;
using UnityEngine;

namespace ElleLia.VF.Settlement.Summary.Presentation
{
    public class SettlementSummaryBuildingDetailsController : MonoBehaviour
    {
        [SerializeField]
        private PanelElement _element;
        [SerializeField]
        private TextMeshProUGUI _title;
        [SerializeField]
        private List<ConstructionType> _constructionType;

        public PanelElement Element => _element;

        public TextMeshProUGUI Title => _title;

        public List<ConstructionType> ConstructionType => _constructionType;
    }
}
