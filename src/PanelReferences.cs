/*
 * Exposes the serialized PanelElement list as the same live list, not as a copy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.Core.UI.Presentation
{
    public class PanelReferences : MonoBehaviour
    {
        [SerializeField]
        private List<PanelElement> _panelElements = new List<PanelElement>();

        public List<PanelElement> PanelElements => _panelElements;
    }
}
