// Stand-in for Word and Office (not their interop assemblies). The first commit's declarations in
// Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2/src/Microsoft carry [TypeIdentifier], which marks types embedded from a real interop
// assembly: other assemblies then look for that assembly (error CS1748). Within these namespaces
// the attribute name binds to the plain marker below instead, so the declarations become the
// stand-in's own types and stay unchanged.
using System;

namespace Microsoft.Office.Core
{
    [AttributeUsage(AttributeTargets.All)]
    internal sealed partial class TypeIdentifierAttribute : Attribute
    {
        public TypeIdentifierAttribute() { }
        public TypeIdentifierAttribute(string scope, string identifier) { }
    }
}

namespace Microsoft.Office.Interop.Word
{
    [AttributeUsage(AttributeTargets.All)]
    internal sealed partial class TypeIdentifierAttribute : Attribute
    {
        public TypeIdentifierAttribute() { }
        public TypeIdentifierAttribute(string scope, string identifier) { }
    }
}
