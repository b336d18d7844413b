/*
 * Pairs one building list with the construction type whose buildings it holds, exposing both
 * read-only.
 */
using ElleLia.Core.UI.Presentation;
using ElleLia.VF.Construction.Logic;
using UnityEngine;

namespace ElleLia.VF.Settlement.Summary.Presentation
{
    public class SettlementSummaryBuildingTabRefs : MonoBehaviour
    {
        [SerializeField]
        private PanelElement _element;
        [SerializeField]
        private ConstructionType _constructionType;

        public PanelElement Element => _element;

        public ConstructionType ConstructionType => _constructionType;
    }
}
