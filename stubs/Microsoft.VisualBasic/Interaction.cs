// Stand-in for Microsoft.VisualBasic.Interaction.MsgBox, which Mono does not implement:
// only the members that ShareServer.ClientLibrary calls, shown with System.Windows.Forms.MessageBox.
using System;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    [Flags]
    public enum MsgBoxStyle
    {
        // the buttons, in the low four bits
        YesNo = 4,
        // the icon, in the next three
        Critical = 16,
        Question = 32,
        Exclamation = 48
    }

    public enum MsgBoxResult
    {
        Ok = 1,
        Yes = 6,
        No = 7
    }

    public class Interaction
    {
        private const int ButtonsMask = 0x0F;
        private const int IconMask = 0x70;

        /// <summary>
        /// Unlike Microsoft.VisualBasic's MsgBox, this one takes no Title argument and ignores the
        /// style's default-button and modality bits.
        /// </summary>
        public static MsgBoxResult MsgBox(object Prompt, MsgBoxStyle Buttons)
        {
            // the style's bits match MessageBoxButtons and MessageBoxIcon, and DialogResult matches MsgBoxResult
            DialogResult result = MessageBox.Show(Convert.ToString(Prompt), AppDomain.CurrentDomain.FriendlyName,
                (MessageBoxButtons)((int)Buttons & ButtonsMask), (MessageBoxIcon)((int)Buttons & IconMask));
            return (MsgBoxResult)result;
        }
    }
}
