/*
 * Holds the strings that describe one activation: a key, a hardware identifier and type, product
 * and subscription identifiers, a tag and free-form info. Each property reads or writes its own
 * backing field with no checks, so any value, null included, is stored and returned as given, and
 * callers fill the object by setting properties one at a time.
 */
using System.Runtime.CompilerServices;

namespace AlnoZa.SubscriptionMgr
{
    public class ActivationData
    {
        /// <summary>
        /// Every field except info starts as null, so a property that was never set returns null.
        /// </summary>
        private string activationKey;
        private string hardwareId;
        private string hardwareType;
        private string productId;
        private string subscriptionId;
        /// <summary>
        /// Info alone starts as an empty string, so reading it before any set yields an empty
        /// string rather than null.
        /// </summary>
        private string info = "";
        private string tag;

        public string ActivationKey
        {
            // NoInlining on each accessor makes the JIT keep it as a real method call instead of
            // folding the field access into the caller.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return activationKey;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                activationKey = value;
            }
        }

        public string HardwareId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return hardwareId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                hardwareId = value;
            }
        }

        public string HardwareType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return hardwareType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                hardwareType = value;
            }
        }

        public string ProductId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return productId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                productId = value;
            }
        }

        public string SubscriptionId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return subscriptionId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                subscriptionId = value;
            }
        }

        public string Tag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return tag;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                tag = value;
            }
        }

        /// <summary>
        /// Unlike the other properties, Info returns null only after a caller assigns null.
        /// </summary>
        public string Info
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return info;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                info = value;
            }
        }
    }
}
