/*
 * Base class for panel controllers. Activate and Deactivate each run a pre-hook, flip IsActive,
 * then run the main hook, so pre-hooks still see the old state. Every hook, and OnUpdate, does
 * nothing unless a subclass overrides it.
 */
namespace ElleLia.Core.UI.Logic
{
    public abstract class PanelController
    {
        public bool IsActive { get; private set; }

        public void Activate()
        {
            PreActivationLogic();
            IsActive = true;
            ActivationLogic();
        }

        public void Deactivate()
        {
            PreDeactivationLogic();
            IsActive = false;
            DeactivationLogic();
        }

        public virtual void OnUpdate() { }

        public virtual void PreActivationLogic() { }

        public virtual void ActivationLogic() { }

        public virtual void PreDeactivationLogic() { }

        public virtual void DeactivationLogic() { }
    }
}
