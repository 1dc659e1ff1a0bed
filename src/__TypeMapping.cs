// This C# file has been generated.  Do not modify its contents here.  It is automatically replaced when the project is rebuilt.

namespace LightSwitchApplication.Implementation
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using Microsoft.LightSwitch.Internal;

    /// <summary>
    /// Provides mapping from entity definitions to implementations.
    /// </summary>
    [Export(typeof(ITypeMappingProvider)), PartCreationPolicy(CreationPolicy.Shared), DebuggerNonUserCode, GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    public class __TypeMapping : ITypeMappingProvider
    {
        #region Methods
    
        /// <summary>
        /// Gets the implementation type for a specified definition type.
        /// </summary>
        /// <param name="definitionType">Definition type.</param>
        /// <returns>Implementation type, or null if not applicable.</returns>
        Type ITypeMappingProvider.GetImplementationType(Type definitionType)
        {
            // Maps each model definition type to its Entity Framework entity class; the returned
            // class must also be the one the matching service implementation instantiates.
            if ((typeof(global::LightSwitchApplication.Range) == definitionType))
            {
                return typeof(global::LightSwitchApplication.Implementation.Range);
            }
            if ((typeof(global::LightSwitchApplication.Table) == definitionType))
            {
                return typeof(global::LightSwitchApplication.Implementation.Table);
            }
            // Table and Table1 are separate definitions from different data sources even though
            // their entity classes have the same properties.
            if ((typeof(global::LightSwitchApplication.Table1) == definitionType))
            {
                return typeof(global::LightSwitchApplication.Implementation.Table1);
            }
            if ((typeof(global::LightSwitchApplication.Table_1Item) == definitionType))
            {
                return typeof(global::LightSwitchApplication.Implementation.Table_1Item);
            }
            // Null signals that this provider has no mapping for the type.
            return null;
        }
        #endregion
    }
}
