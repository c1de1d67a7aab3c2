// Stand-in for Aerotech.Common: the by-name collections the Ensemble library hands out, and the exception its
// controller raises when it refuses a command. The namespace markers let the project's `using` lines of vendor
// namespaces from which it names nothing resolve.
using System;
using System.Collections.Generic;

namespace Aerotech.Common.Collections
{
    /// <summary>Items looked up by name; an unknown name gives null.</summary>
    public class NamedCollection<T> where T : class
    {
        private readonly Dictionary<string, T> items = new Dictionary<string, T>();

        public T this[string name]
        {
            get
            {
                T item;
                return name != null && items.TryGetValue(name, out item) ? item : null;
            }
        }

        public int Count
        {
            get { return items.Count; }
        }

        internal void Add(string name, T item)
        {
            items[name] = item;
        }
    }
}

namespace Aerotech.Common.Exceptions
{
    /// <summary>The controller refused or could not carry out a command.</summary>
    public class ControllerException : Exception
    {
        public ControllerException(string message) : base(message) { }
    }
}

namespace Aerotech.Ensemble.Dialogs { internal static class NamespaceMarker { } }
