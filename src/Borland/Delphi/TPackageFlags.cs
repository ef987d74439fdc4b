/*
 * Bit-flag form of TPackageFlag where each value is 1 shifted by that flag's number; for example,
 * pf_RunOnly is 2 there and 4 here.
 */
namespace Borland.Delphi
{
    using System;
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TPackageFlag))]
    public enum TPackageFlags : byte
    {
        pf_NeverBuild = 1,
        pf_DesignOnly = 2,
        pf_RunOnly = 4,
        pfDuplicateEnable = 8
    }
}
