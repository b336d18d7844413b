/*
 * Abstract asset whose subclasses decide which PanelController to build from the given base data.
 */
using ElleLia.Core.UI.Logic;
using UnityEngine;

namespace ElleLia.VF.UI.Presentation
{
    public abstract class SubpanelUIControllerSchemeSO : ScriptableObject
    {
        public abstract PanelController CreatePanelController(ref PanelControllerBaseData p_baseData);
    }
}
