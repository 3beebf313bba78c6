using System;
using System.Windows.Forms;
using Morphol.Elements;

namespace Morphol.Dialogs
{
    public class DialogProbability : CopyrightedForm
    {
        public DialogProbability(Project project, Variable variable) { }
        public DialogProbability(Project project, Hypothesis hypothesis, bool useOther) { }
    }
}
