// Stand-in for the Delphi for .NET runtime (Borland.Delphi.System): the attributes that the
// compiled units carry, written from their callers. They only mark code and do nothing.
namespace Borland.Delphi
{
    using System;

    [AttributeUsage(AttributeTargets.All)]
    public class TUnitNameAttribute : Attribute
    {
        public string UnitName;

        public TUnitNameAttribute(string AUnitName)
        {
            UnitName = AUnitName;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class TAliasTypeAttribute : Attribute
    {
        public Type AliasType;

        public TAliasTypeAttribute(Type AType)
        {
            AliasType = AType;
        }
    }

    [Flags]
    public enum EMethodKind
    {
        mkClassFunction = 1,
        mkClassProcedure = 2
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class TMethodAttribute : Attribute
    {
        public EMethodKind Kind;

        public TMethodAttribute(EMethodKind AKind)
        {
            Kind = AKind;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class TSubrangeAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public class TInt32SubrangeAttribute : Attribute
    {
        public int MinValue;
        public int MaxValue;
        public Type BaseType;

        public TInt32SubrangeAttribute(int AMinValue, int AMaxValue, Type ABaseType)
        {
            MinValue = AMinValue;
            MaxValue = AMaxValue;
            BaseType = ABaseType;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class TSetElementTypeAttribute : Attribute
    {
        public Type ElementType;

        public TSetElementTypeAttribute(Type AElementType)
        {
            ElementType = AElementType;
        }
    }
}
