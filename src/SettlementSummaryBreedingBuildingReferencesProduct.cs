/*
 * References for one product line, an amount text and an icon. They are exposed read-only, and the
 * class has no logic of its own.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElleLia.VF.Settlement.Summary.Presentation
{
    public class SettlementSummaryBreedingBuildingReferencesProduct : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI _productAmount;
        [SerializeField]
        private Image _productIcon;

        public TextMeshProUGUI ProductAmount => _productAmount;

        public Image ProductIcon => _productIcon;
    }
}
