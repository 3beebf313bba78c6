using System;
using System.Windows.Forms;

namespace Morphol.Dialogs
{
    public class DialogExcelFilePropertiesColumned : CopyrightedForm
    {
        public DialogExcelFilePropertiesColumned() { }
        public string Filename { set { } }
        public void ItemAdd(string item) { }
        public bool CheckedGet(int index) { return false; }
        public void CheckedSet(int index, bool value) { }
        public void EnabledSet(int index, bool value) { }
        public int FirstGet(int index) { return 0; }
        public int SecondGet(int index) { return 0; }
        public int ThirdGet(int index) { return 0; }
        public void FirstSet(int index, int value) { }
        public void SecondSet(int index, int value) { }
        public void ThirdSet(int index, int value) { }
        public object[] GetData(int index) { return null; }
    }
}
