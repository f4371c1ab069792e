using System.Windows.Forms;
using System.Drawing;

namespace CyvaNia {
    class RenvirelButton : Button {
        public RenvirelButton() {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderColor = Color.DarkGray;
            FlatAppearance.BorderSize = 1;
        }
    }
}
