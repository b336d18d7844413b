/*
 * Holds one settler row's button and five text fields, wired in the inspector, plus the settler
 * the row currently shows. When the pointer enters the row, it raises OnSettlerEntryEnter with
 * itself, so a listener can tell which row was hovered. Selection is shown through the button: a
 * selected row's button is made non-interactable, and deselecting makes it clickable again.
 */
using System;
using ElleLia.VF.Settlement.Logic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ElleLia.VF.Settlement.Summary.Presentation
{
    public class SettlementSummarySettlerReferences : MonoBehaviour, IPointerEnterHandler
    {
        [SerializeField]
        private Button _button;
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

        public event Action<SettlementSummarySettlerReferences> OnSettlerEntryEnter;

        public Button Button => _button;

        public TextMeshProUGUI Name => _name;

        public TextMeshProUGUI Home => _home;

        public TextMeshProUGUI Profession => _profession;

        public TextMeshProUGUI Health => _health;

        public TextMeshProUGUI Happiness => _happiness;

        /// <summary>
        /// Set from outside; this class only stores it and never reads it.
        /// </summary>
        public ISettlerAiManager CurrentSettler { get; set; }

        public void OnPointerEnter(PointerEventData p_eventData)
        {
            OnSettlerEntryEnter?.Invoke(this);
        }

        public void SelectButton() => _button.interactable = false;

        public void DeselectButton() => _button.interactable = true;
    }
}
