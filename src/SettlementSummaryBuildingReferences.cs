/*
 * One building row in the summary lists, with serialized texts for name, settlers, happiness,
 * chest weight and efficiency. It also carries runtime data set by whoever fills the row: the
 * type, the settlers and the construction. Hovering raises OnBuildingEntryEnter with the row
 * itself, and selection is shown by disabling the row's button.
 */
using System;
using System.Collections.Generic;
using ElleLia.VF.Construction.Logic;
using ElleLia.VF.Settlement.Logic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ElleLia.VF.Settlement.Summary.Presentation
{
    public class SettlementSummaryBuildingReferences : MonoBehaviour, IPointerEnterHandler
    {
        [SerializeField]
        private Button _button;
        [SerializeField]
        private TextMeshProUGUI _name;
        [SerializeField]
        private TextMeshProUGUI _settlerCount;
        [SerializeField]
        private TextMeshProUGUI _happiness;
        [SerializeField]
        private TextMeshProUGUI _totalChestWeight;
        [SerializeField]
        private TextMeshProUGUI _workEfficiency;

        public event Action<SettlementSummaryBuildingReferences> OnBuildingEntryEnter;

        public Button Button => _button;

        public TextMeshProUGUI Name => _name;

        public TextMeshProUGUI SettlerCount => _settlerCount;

        public TextMeshProUGUI Happiness => _happiness;

        public TextMeshProUGUI TotalChestWeight => _totalChestWeight;

        public TextMeshProUGUI WorkEfficiency => _workEfficiency;

        public ConstructionType Type { get; set; }

        public List<ISettlerAiManager> Settlers { get; set; }

        public IConstruction CurrentBuilding { get; set; }

        public void OnPointerEnter(PointerEventData p_eventData)
        {
            // The event data is never read, so callers may pass null. If nothing has subscribed,
            // hovering has no effect.
            OnBuildingEntryEnter?.Invoke(this);
        }

        /// <summary>
        /// A non-interactable button marks the selected row, and DeselectButton restores it.
        /// Nothing here stops two rows from being marked at once.
        /// </summary>
        public void SelectButton() => _button.interactable = false;

        public void DeselectButton() => _button.interactable = true;
    }
}
