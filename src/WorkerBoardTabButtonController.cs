using UnityEngine;
using UnityEngine.UI;

namespace ElleLia.VF.Settlement.Presentation
{
    public class WorkerBoardTabButtonController : MonoBehaviour
    {
        [SerializeField]
        private Button _button;

        public Button Button => _button;

        /// <summary>The selected tab's button is the one that cannot be clicked.</summary>
        public void SelectButton(WorkerBoardTabButtonController p_button)
        {
            _button.interactable = p_button != this;
        }
    }
}
