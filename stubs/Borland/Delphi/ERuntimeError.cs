// Stand-in for the Delphi for .NET runtime (Borland.Delphi.System): the base of the runtime
// error types in src/Borland/Delphi/System.cs, written from its callers.
namespace Borland.Delphi
{
    using System;
    using System.Runtime.CompilerServices;

    [TUnitNameAttribute("Borland.Delphi.System")]
    public class ERuntimeError : Exception
    {
        static ERuntimeError()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Delphi.Units.System).TypeHandle);
        }

        public ERuntimeError(): base()
        {
        }

        public ERuntimeError(string message): base(message)
        {
        }

        public ERuntimeError(string message, Exception innerException): base(message, innerException)
        {
        }

        public class RuntimeErrorClass : ObjectClass
        {
            public static RuntimeErrorClass RuntimeErrorClassInstance = new RuntimeErrorClass();

            public RuntimeErrorClass()
            {
                FInstanceTypeHandle = typeof(ERuntimeError).TypeHandle;
            }
        }
    }
}
