// Stand-in for Unity's MissingComponentException: a component asked for is not on the object.
using System;

namespace UnityEngine
{
    public class MissingComponentException : Exception
    {
        public MissingComponentException() { }
        public MissingComponentException(string message) : base(message) { }
    }
}
