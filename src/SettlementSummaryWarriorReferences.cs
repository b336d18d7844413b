/*
 * Gives read-only access to the six inspector-wired text components of one warrior entry: name,
 * rank, health, attack, defence and salary. The class only holds references, and whatever fills
 * the entry writes the values.
 */
using TMPro;
using UnityEngine;

namespace ElleLia.VF.Settlement.Summary.Presentation
{
    public class SettlementSummaryWarriorReferences : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI _name;
        [SerializeField]
        private TextMeshProUGUI _rank;
        [SerializeField]
        private TextMeshProUGUI _health;
        [SerializeField]
        private TextMeshProUGUI _attack;
        [SerializeField]
        private TextMeshProUGUI _defence;
        [SerializeField]
        private TextMeshProUGUI _salary;

        public TextMeshProUGUI Name => _name;

        public TextMeshProUGUI Rank => _rank;

        public TextMeshProUGUI Health => _health;

        public TextMeshProUGUI Attack => _attack;

        public TextMeshProUGUI Defence => _defence;

        public TextMeshProUGUI Salary => _salary;
    }
}
