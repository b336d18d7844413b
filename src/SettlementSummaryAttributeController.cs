/*
 * Pairs an attribute type with the text that shows its value. Initialize blanks that text until a
 * value is written.
 */
using ElleLia.VF.Settlement.Summary.Data;
using TMPro;
using UnityEngine;

namespace ElleLia.VF.Settlement.Summary.Presentation
{
    public class SettlementSummaryAttributeController : MonoBehaviour
    {
        [SerializeField]
        private SettlementSummaryAttributeType _type;
        [SerializeField]
        private TextMeshProUGUI _value;

        public SettlementSummaryAttributeType Type => _type;

        public TextMeshProUGUI Value => _value;

        public void Initialize()
        {
            _value.text = "";
        }
    }
}
