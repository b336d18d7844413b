/*
 * Serialized texts for one farm row: its name, the field count, how many fields are growing, ready
 * or decayed, and an end amount. The class offers read-only accessors and no logic. Every value is
 * a TextMeshProUGUI, so callers write formatted strings rather than numbers.
 */
using TMPro;
using UnityEngine;

namespace ElleLia.VF.Settlement.Summary.Presentation
{
    public class SettlementSummaryFarmingBuildingReferences : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI _name;
        [SerializeField]
        private TextMeshProUGUI _fieldCount;
        [SerializeField]
        private TextMeshProUGUI _fieldsGrowing;
        [SerializeField]
        private TextMeshProUGUI _fieldsReady;
        [SerializeField]
        private TextMeshProUGUI _fieldsDecayed;
        [SerializeField]
        private TextMeshProUGUI _endAmount;

        public TextMeshProUGUI Name => _name;

        public TextMeshProUGUI FieldCount => _fieldCount;

        public TextMeshProUGUI FieldsGrowing => _fieldsGrowing;

        public TextMeshProUGUI FieldsReady => _fieldsReady;

        public TextMeshProUGUI FieldsDecayed => _fieldsDecayed;

        public TextMeshProUGUI EndAmount => _endAmount;
    }
}
