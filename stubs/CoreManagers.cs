// Stand-ins for the game's input and localization managers.
using System;
using System.Linq;

namespace ElleLia.Core.Input.Logic
{
    public interface IInputSceneManager
    {
        event Func<bool> EnableUiInput;
    }

    public class InputSceneManager : IInputSceneManager
    {
        public event Func<bool> EnableUiInput;

        /// <summary>Whether any handler lets UI input through.</summary>
        public bool IsUiInputEnabled => EnableUiInput != null && EnableUiInput.GetInvocationList().Cast<Func<bool>>().Any(x => x());
    }
}

namespace ElleLia.Core.Localization.Logic
{
    public interface ILocalizationProjectManager
    {
    }

    public class LocalizationProjectManager : ILocalizationProjectManager
    {
    }
}
