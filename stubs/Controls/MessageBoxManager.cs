// Stand-in for System.Windows.Forms.MessageBoxManager, which relabels the buttons of the standard
// message box. Mono's message box cannot be relabelled, so Register and Unregister only record
// whether the labels are meant to be in force; the labels are kept as set.
namespace System.Windows.Forms
{
    public static class MessageBoxManager
    {
        public static string Yes = "&Yes";
        public static string No = "&No";

        private static bool registered;

        public static void Register()
        {
            registered = true;
        }

        public static void Unregister()
        {
            registered = false;
        }
    }
}
