/*
 * Carries one status line for display: its text, its severity and a colour derived from the
 * severity. The two-argument constructor puts the matching Constants message and " | " in front of
 * Error, Warning and Success text, or uses the constant alone when the text is empty.
 */
using System.Drawing;
using System;

namespace Crm.Utilities.SolutionsDeploymentTool.UI.Helpers
{
    public class ExecutionMessage
    {
        public String Text { get; set; }
        public MessageSeverity Severity { get; set; }
        public Color ColorCode {  get; set; }

        /// <summary>
        /// Information severity in black, with the text kept exactly as given.
        /// </summary>
        public ExecutionMessage(String msg)
        {
            Text = msg;
            Severity = MessageSeverity.Information;
            ColorCode = Color.Black;
        }

        public ExecutionMessage(String msg, MessageSeverity severity)
        {
            Text = msg;
            Severity = severity;
            // For example, Error with "timeout" gives Message_Error + " | timeout" in red. Success
            // with String.Empty, as the CRM helpers return it, gives just Message_Success in
            // green.
            switch (Severity)
            {
                case MessageSeverity.Error:
                    ColorCode = Color.Red;
                    if (!String.IsNullOrEmpty(msg))
                    {
                        Text = Constants.Message_Error + " | " + msg; 
                    }
                    else 
                    { 
                        Text = Constants.Message_Error; 
                    }
                    break;
                case MessageSeverity.Warning:
                    ColorCode = Color.Orange;
                    if (!String.IsNullOrEmpty(msg))
                    {
                        Text = Constants.Message_Warning + " | " + msg;
                    }
                    else
                    {
                        Text = Constants.Message_Warning;
                    }
                    break;
                case MessageSeverity.Success:
                    ColorCode = Color.Green;
                    if (!String.IsNullOrEmpty(msg))
                    {
                        Text = Constants.Message_Success + " | " + msg;
                    }
                    else 
                    {
                        Text = Constants.Message_Success;
                    }
                    break;
                // Information and any other value end here and keep the text unchanged, in black.
                default:
                    ColorCode = Color.Black;
                    Text = msg;
                    break;
            }
        }
    }
}
