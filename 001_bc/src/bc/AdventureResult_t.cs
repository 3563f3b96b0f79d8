/*
 * Wraps a native adventure search result as a managed find result, orders results against each
 * other, and ties a properties balloon's lifetime to the result. CompareTo ranks by relevance,
 * then by the native identifier, then by name, then by symbol index. Dispose and HideProperties
 * share the step that removes the balloon from the balloon manager.
 */
namespace bc
{
    internal partial class AdventureResult_t : FindResult_t
    {

        private BalloonPopupIntf_t mPropertiesBalloon = null;

        /// <summary>
        /// The native adventure result this result was made from.
        /// </summary>
        private unsafe fnd.AdventureResult_t* aaqa()
        {
            return (fnd.AdventureResult_t*)NativeResult;
        }

        /// <summary>
        /// Managed release: the properties balloon goes with the result.
        /// </summary>
        private void aaqb()
        {
            HideProperties();
        }

   
        private unsafe string Identifier()
        {
            // Reads a native string stored 44 bytes past the start of the native result and
            // converts it to a managed string again on every call.
            return Module1.NativeToManaged((std.hc*)((byte*)aaqa() + 44));
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                try
                {
                    // The finally makes the base release run even if removing the balloon throws.
                    aaqb();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        public unsafe AdventureResult_t(fnd.AdventureResult_t* aResult)
            : base((fnd.ResultIntf_t*)aResult, ResultType_t.eAdventure)
        {
        }

        public override void HideProperties()
        {
            base.HideProperties();
            BalloonPopupIntf_t balloon = mPropertiesBalloon;
            if (balloon != null)
            {
                Module1.GetBalloonManager().RemoveBalloon(balloon);
                // Clearing the field makes a second call, such as from Dispose after an explicit
                // hide, skip the removal.
                mPropertiesBalloon = null;
            }
        }

        public override int CompareTo(FindResult_t aResult)
        {
            if (aResult == null)
            {
                throw new System.NullReferenceException("aResult cannot be null");
            }

            unsafe
            {
                if (this.Relevance != aResult.Relevance)
                {
                    return this.Relevance.CompareTo(aResult.Relevance);
                }
                else
                {
                    AdventureResult_t adventureResult = aResult as AdventureResult_t;
                    // Identifiers break ties only against another adventure result, and for other
                    // result types with equal relevance the comparison falls through to Name. For
                    // example, with equal relevance and identifiers "A7" and "B2", the result is
                    // negative before names are looked at.
                    if (adventureResult != null && this.Identifier() != adventureResult.Identifier())
                    {
                        string otherIdentifier = adventureResult.Identifier();
                        return this.Identifier().CompareTo(otherIdentifier);
                    }

                    if (this.Name != aResult.Name)
                    {
                        return this.Name.CompareTo(aResult.Name);
                    }
                    else
                    {
                        //sort by symbol
                        return this.SymbolIndex.CompareTo(aResult.SymbolIndex);
                    }
                }
            }
        }

        public override bool HasProperties
        {
            get
            {
                // Always true, so callers may offer properties for every adventure result.
                return true;
            }
        }
    }
}
