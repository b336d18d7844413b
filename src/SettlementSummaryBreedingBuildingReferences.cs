/*
 * Serialized references for one breeding-building entry: the name, owned amount and required-food
 * texts, the food icon, and a PanelElement whose runtime clones list what the animals produce. The
 * class only exposes these references and holds no logic.
 */
using ElleLia.Core.UI.Presentation;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElleLia.VF.Settlement.Summary.Presentation
{
    public class SettlementSummaryBreedingBuildingReferences : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI _name;
        [SerializeField]
        private TextMeshProUGUI _ownedAmount;
        [SerializeField]
        private TextMeshProUGUI _requiredFood;
        [SerializeField]
        private Image _requiredFoodIcon;
        [SerializeField]
        private PanelElement _production;

        public TextMeshProUGUI Name => _name;

        public TextMeshProUGUI OwnedAmount => _ownedAmount;

        public TextMeshProUGUI RequiredFood => _requiredFood;

        public Image RequiredFoodIcon => _requiredFoodIcon;

        public PanelElement Production => _production;
    }
}
