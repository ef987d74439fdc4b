/*
 * Byte enum of four package flag values numbered 0 to 3.
 */
namespace Borland.Delphi
{
    public enum TPackageFlag : byte
    {
        pf_NeverBuild = 0,
        pf_DesignOnly = 1,
        pf_RunOnly = 2,
        pfDuplicateEnable = 3
    }
}
