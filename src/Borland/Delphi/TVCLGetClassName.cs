/*
 * Delegate type mapping a Type plus a suggested name to a string.
 */
namespace Borland.Delphi
{
    using System;
    public delegate string TVCLGetClassName(Type AType, string ASuggestedName);
}
