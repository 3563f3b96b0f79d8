/*
 * Map device for removable media that owns nothing of its own; both disposal paths just pass the
 * flag on to MapDevice_t.
 */
using bc;
using System.Runtime.ExceptionServices;

namespace bc {
    internal class RemovableMediaMap_t : MapDevice_t {
        // Methods
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool A_0) {
            if (A_0) {
                try {
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
}
