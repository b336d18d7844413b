using System.Collections.Generic;
using System.Linq;

namespace ElleLia.Core.Architecture.Logic
{
    public class Container
    {
        private readonly List<object> _elements = new List<object>();

        public void AddElement(object p_element)
        {
            _elements.Add(p_element);
        }

        /// <summary>
        /// The first element that is a T. When there is none, a required lookup throws and an
        /// optional one gives the default.
        /// </summary>
        public T GetElement<T>(bool p_required)
        {
            foreach (T element in _elements.OfType<T>())
            {
                return element;
            }

            if (p_required)
            {
                throw new KeyNotFoundException($"No {typeof(T).Name} in the container");
            }

            return default;
        }
    }
}
