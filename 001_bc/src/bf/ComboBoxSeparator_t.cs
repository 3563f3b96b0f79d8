/*
 * An item whose ToString returns a fixed dashed line, so a list shows it as a divider row.
 */
using System;

namespace bf
{
    class ComboBoxSeparator_t
    {
        public ComboBoxSeparator_t( )
        {
        }
        
        public override String ToString( )
        {
            return "----------------------------------------";
        }
    }
}
