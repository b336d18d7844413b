/*
 * Gives read-only access to the five inspector-wired texts of one worker entry: name, home,
 * profession, health and happiness. Unlike the settler entry, it has no button, pointer event or
 * settler reference.
 */
using TMPro;
using UnityEngine;

namespace ElleLia.VF.Settlement.Summary.Presentation
{
    public class SettlementSummaryWorkerReferences : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI _name;
        [SerializeField]
        private TextMeshProUGUI _home;
        [SerializeField]
        private TextMeshProUGUI _profession;
        [SerializeField]
        private TextMeshProUGUI _health;
        [SerializeField]
        private TextMeshProUGUI _happiness;

        public TextMeshProUGUI Name => _name;

        public TextMeshProUGUI Home => _home;

        public TextMeshProUGUI Profession => _profession;

        public TextMeshProUGUI Health => _health;

        public TextMeshProUGUI Happiness => _happiness;
    }
}
