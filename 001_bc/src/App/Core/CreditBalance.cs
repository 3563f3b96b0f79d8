/*
 * Fixed 8-byte sequential struct holding an int value and a byte flag, with pointer helpers that
 * copy both fields between instances or zero the flag.
 */
using System.Runtime.InteropServices;

namespace App.Core
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CreditBalance
    {
        private int mValue;
        private byte mFlag;

        public static unsafe void CopyFrom(CreditBalance* aTarget, CreditBalance* aSource)
        {
            aTarget->mValue = aSource->mValue;
            aTarget->mFlag = aSource->mFlag;
        }

        public static unsafe void ResetFlag(CreditBalance* aTarget)
        {
            aTarget->mFlag = 0;
        }
    }
}
