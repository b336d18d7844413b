/*
 * Base for panel controllers built from a PanelControllerBaseData. The constructor copies its
 * panel references, scene container and selection image into get-only properties, so subclasses
 * can read them but cannot replace them.
 */
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.UI.Logic;
using ElleLia.Core.UI.Presentation;
using UnityEngine.UI;

namespace ElleLia.VF.UI.Presentation
{
    public abstract class SubpanelUIController : PanelController
    {
        protected SubpanelUIController(ref PanelControllerBaseData p_baseData)
        {
            PanelReferences = p_baseData.PanelReferences;
            SceneContainer = p_baseData.SceneContainer;
            Selection = p_baseData.Selection;
        }

        protected PanelReferences PanelReferences { get; }

        protected SceneContainer SceneContainer { get; }

        protected Image Selection { get; }
    }
}
