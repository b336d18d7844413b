using System.Linq;
using ElleLia.Core.UI.Presentation;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElleLia.VF.Settlement.Summary.Presentation
{
    /// <summary>
    /// Sorts a list's entries by one of their columns: label i sorts by the i-th text of each entry,
    /// and a second click on the same label reverses the order.
    /// </summary>
    public class SettlementSummaryListUIController : MonoBehaviour
    {
        [SerializeField]
        private Button[] _sortingLabels;

        private PanelElement _list;
        private int _sortingColumn;
        private bool _descending;

        public void InitializeSortingLabels(PanelElement p_list)
        {
            _list = p_list;
            for (int i = 0; i < _sortingLabels.Length; i++)
            {
                int column = i;
                _sortingLabels[i].onClick.RemoveAllListeners();
                _sortingLabels[i].onClick.AddListener(() => Sort(column, column == _sortingColumn && !_descending));
            }
        }

        public void SetDefaultSorting(bool p_descending)
        {
            Sort(0, p_descending);
        }

        private void Sort(int p_column, bool p_descending)
        {
            _sortingColumn = p_column;
            _descending = p_descending;
            GameObject[] entries = _list.RuntimeElements
                .OrderBy(x => x.GetComponentsInChildren<TextMeshProUGUI>()[p_column].text, System.StringComparer.Ordinal).ToArray();
            for (int i = 0; i < entries.Length; i++)
            {
                entries[i].transform.SetSiblingIndex(p_descending ? entries.Length - 1 - i : i);
            }
        }
    }
}
