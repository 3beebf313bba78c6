using System;
using System.Collections;
using System.Windows.Forms;

namespace Morphol.Dialogs
{
    public class DialogChooseItems : CopyrightedForm
    {
        public delegate bool Property(global::Morphol.GraphAdaptators.GraphAdaptator adaptator);
        private CheckBox checkBoxSelectAll = new CheckBox();
        private Button buttonFont = new Button();

        public DialogChooseItems(Hashtable visibleColumns, string[] columnList, Property fontProperty, global::Morphol.GraphAdaptators.GraphAdaptator adaptator) { }
        public DialogChooseItems(Hashtable items, Property fontProperty, global::Morphol.GraphAdaptators.GraphAdaptator adaptator) { }
        public CheckBox CheckBoxSelectAll { get { return checkBoxSelectAll; } }
        public Button ButtonFont { get { return buttonFont; } }
    }
}
