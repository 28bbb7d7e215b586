using System.Windows.Forms;

namespace AWBLibrary
{
    /// <summary>
    /// Message boxes shared by the AWB programs.
    /// </summary>
    internal static class AwbMsg
    {
        public static void MsgOK(string message, string title)
        {
            MessageBox.Show(message, title, MessageBoxButtons.OK);
        }
    }
}
