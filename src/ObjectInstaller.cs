/*
 * A MonoBehaviour that owns one Container, created along with the component.
 */
using UnityEngine;

namespace ElleLia.Core.Architecture.Logic
{
    public class ObjectInstaller : MonoBehaviour
    {
        public Container ObjectContainer { get; } = new Container();
    }
}
