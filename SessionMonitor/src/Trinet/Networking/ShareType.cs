/*
 * Special occupies only the sign bit, int.MinValue, so it can be OR-ed with the low values.
 */
using System;
using System.Security.Principal;

namespace Trinet.Networking
{
    [Flags]
    public enum ShareType
    {
        Disk = 0,
        Printer = 1,
        Device = 2,
        IPC = 3,
        Special = -2147483648,
    }
}
