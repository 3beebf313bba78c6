using System;
using System.Windows.Forms;

namespace Morphol.Dialogs
{
    public class DialogPersonalize : CopyrightedForm
    {
        public DialogPersonalize() { }
    }
}
