// Stand-in for System.Windows.Forms.MessageBoxManager, which relabels the buttons of the standard
// message box. Mono's message box cannot be relabelled, so Register and Unregister do nothing;
// the labels are kept as set.
namespace System.Windows.Forms
{
    public static class MessageBoxManager
    {
        public static string Yes = "&Yes";
        public static string No = "&No";

        public static void Register()
        {
        }

        public static void Unregister()
        {
        }
    }
}
