using System.Windows.Forms;

namespace bc {
    partial class UserDataTagList : UserControl {
    }
}
