/*
 * Bundles the panel's references, the scene container and the shared selection image for a panel
 * controller.
 */
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.UI.Presentation;
using UnityEngine.UI;

namespace ElleLia.Core.UI.Logic
{
    public struct PanelControllerBaseData
    {
        public PanelReferences PanelReferences;
        public SceneContainer SceneContainer;
        public Image Selection;
    }
}
