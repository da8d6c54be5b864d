using System;
using System.Reflection;


//
// Properties used in serialization
//

internal struct PropertyMetadata
{
    /// <summary>
    /// IsField tells whether Info is a field rather than a property.
    /// </summary>
    public MemberInfo Info;
    public bool IsField;
    public Type Type;
}
