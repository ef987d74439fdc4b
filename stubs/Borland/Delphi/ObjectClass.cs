// Stand-in for the Delphi for .NET runtime (Borland.Delphi.System): the class-reference base
// and the TObject helper that TextDeviceFactory forwards to, written from their callers.
namespace Borland.Delphi
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Class reference: the type it stands for and the class reference of its parent.
    /// </summary>
    public class ObjectClass
    {
        public RuntimeTypeHandle FInstanceTypeHandle;
        public ObjectClass FClassParent;
    }

    public static class TObjectHelper
    {
        private const BindingFlags AllMembers = BindingFlags.Public | BindingFlags.NonPublic |
            BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase;

        public static void Free(object AObject)
        {
            if (AObject is IDisposable)
            {
                ((IDisposable)AObject).Dispose();
            }
        }

        /// <summary>
        /// The shared instance of the class reference nested in the object's type, such as
        /// TextDeviceFactoryClass.TextDeviceFactoryClassInstance.
        /// </summary>
        public static ObjectClass ClassType(object AObject)
        {
            foreach (Type t in AObject.GetType().GetNestedTypes())
            {
                if (t.IsSubclassOf(typeof(ObjectClass)))
                {
                    return (ObjectClass)t.GetField(t.Name + "Instance").GetValue(null);
                }
            }
            return null;
        }

        public static string ClassName(ObjectClass Self)
        {
            return ClassInfo(Self).Name;
        }

        public static bool ClassNameIs(ObjectClass Self, string Name)
        {
            return string.Equals(ClassName(Self), Name, StringComparison.OrdinalIgnoreCase);
        }

        public static ObjectClass ClassParent(ObjectClass Self)
        {
            return Self.FClassParent;
        }

        public static Type ClassInfo(ObjectClass Self)
        {
            return Type.GetTypeFromHandle(Self.FInstanceTypeHandle);
        }

        public static bool InheritsFrom(ObjectClass Self, ObjectClass AClass)
        {
            for (ObjectClass c = Self; c != null; c = c.FClassParent)
            {
                if (c.FInstanceTypeHandle.Equals(AClass.FInstanceTypeHandle))
                {
                    return true;
                }
            }
            return false;
        }

        public static MemberInfo MethodAddress(ObjectClass Self, string AName)
        {
            MemberInfo[] Found = ClassInfo(Self).GetMember(AName, MemberTypes.Method, AllMembers);
            return Found.Length > 0 ? Found[0] : null;
        }

        public static string MethodName(ObjectClass Self, MemberInfo ACode)
        {
            return ACode.Name;
        }

        public static object FieldAddress(object AObject, string AName)
        {
            return AObject.GetType().GetField(AName, AllMembers);
        }

        /// <summary>
        /// Hands Message to the object's method that takes the message's type by reference, if
        /// there is one.
        /// </summary>
        public static void Dispatch(object AObject, ref object Message)
        {
            Type MessageRef = Message.GetType().MakeByRefType();
            foreach (MethodInfo m in AObject.GetType().GetMethods(AllMembers))
            {
                ParameterInfo[] p = m.GetParameters();
                if (!m.IsStatic && p.Length == 1 && p[0].ParameterType == MessageRef)
                {
                    object[] Args = new object[] { Message };
                    m.Invoke(AObject, Args);
                    Message = Args[0];
                    return;
                }
            }
        }
    }
}
