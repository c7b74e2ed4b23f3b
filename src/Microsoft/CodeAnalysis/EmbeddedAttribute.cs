/*
 * Declares an empty, sealed internal attribute with no data or behavior.
 */
using System;

namespace Microsoft.CodeAnalysis {
    internal sealed class EmbeddedAttribute : System.Attribute
    {
        public EmbeddedAttribute() { }
    }
}
