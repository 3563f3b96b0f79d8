using System.Windows.Forms;

namespace bc
{
    partial class MessageFilter_t : IMessageFilter
    { }
}
