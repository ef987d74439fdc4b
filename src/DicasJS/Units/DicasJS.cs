/*
 * Runs the static constructors of the System unit and eight application units in the listed order,
 * then calls this unit's UnitInitialization, whose body is empty. RunClassConstructor runs a
 * type's static constructor only if it has not run yet, so a unit that is already initialized is
 * skipped.
 */
using System.Web;
namespace DicasJS.Units
{
    public sealed class DicasJS
    {
        static DicasJS()
        {
            // System comes first, and each listed unit's own constructor also starts with it, so
            // those later calls find it already done.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Global.Units.Global).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebForm1.Units.WebForm1).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebForm2.Units.WebForm2).TypeHandle);
            // cadastro's constructor already initializes uLib, so the uLib call on the next line
            // finds it done.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cadastro.Units.cadastro).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uLib.Units.uLib).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(pesquisacliente.Units.pesquisacliente).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dependente.Units.dependente).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(calendario.Units.calendario).TypeHandle);
            UnitInitialization();
        }
        public static void UnitInitialization()
        {
        }
    }
}
