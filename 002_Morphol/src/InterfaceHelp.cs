/*
 * Shares one static HelpProvider across the program and attaches keyword-index help to controls.
 */
using System.Windows.Forms;

namespace Morphol
{
    abstract class InterfaceHelp
    {
        private static HelpProvider _helpProvider = null;
        
        /// <summary>
        /// HelpP must be assigned before this is called. The keyword opens the help file's keyword
        /// index.
        /// </summary>
        public static void DynamicHelp(Control obj, string helpString)
        {
            HelpP.SetShowHelp(obj, true);
            HelpP.SetHelpKeyword(obj, helpString);
            HelpP.SetHelpNavigator(obj, HelpNavigator.KeywordIndex);
        }

        public static HelpProvider HelpP
        {
            get { return InterfaceHelp._helpProvider; }
            set { InterfaceHelp._helpProvider = value; }
        }

    }
}
