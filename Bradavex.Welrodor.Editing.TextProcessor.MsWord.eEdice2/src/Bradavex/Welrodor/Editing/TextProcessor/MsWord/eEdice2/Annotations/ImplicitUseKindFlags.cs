namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Annotations
{
    using System;

    [Flags]
    public enum ImplicitUseKindFlags {
        /// <summary>
        /// Default combines Access, Assign and fixed-signature instantiation, giving 0x0007; it is
        /// declared before its parts but the value is the same.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>Only entity marked with attribute considered used.</summary>
        Access = 0x0001,
        /// <summary>Indicates implicit assignment to a member.</summary>
        Assign = 0x0002,
        /// <summary>
        /// Indicates implicit instantiation of a type with fixed constructor signature.
        /// That means any unused constructor parameters won't be reported as such.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 0x0004,
        /// <summary>Indicates implicit instantiation of a type.</summary>
        InstantiatedNoFixedConstructorSignature = 0x0008,
    }
}
