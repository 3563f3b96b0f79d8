using System.Windows.Forms;

namespace bc
{
    partial class MessageFilter_t : IMessageFilter
    {
        // Lets every message through to its control.
        public bool PreFilterMessage(ref Message m)
        {
            return false;
        }
    }
}
