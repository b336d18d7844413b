/*
 * Gives read-only access to five text components wired in the inspector for one entry: name,
 * warriors, attack, defence and time. The class only holds references, and a field left unassigned
 * comes back null.
 */
using TMPro;
using UnityEngine;

namespace ElleLia.VF.Settlement.Summary.Presentation
{
    public class SettlementSummaryMilitaryBuildingReferences : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI _name;
        [SerializeField]
        private TextMeshProUGUI _warriors;
        [SerializeField]
        private TextMeshProUGUI _attack;
        [SerializeField]
        private TextMeshProUGUI _defence;
        [SerializeField]
        private TextMeshProUGUI _time;

        public TextMeshProUGUI Name => _name;

        public TextMeshProUGUI Warriors => _warriors;

        public TextMeshProUGUI Attack => _attack;

        public TextMeshProUGUI Defence => _defence;

        public TextMeshProUGUI Time => _time;
    }
}
