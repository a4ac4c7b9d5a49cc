using TalvoVik.Classes._General;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Send settings for a single entry, which can either follow the program-wide send method or
    /// replace it with its own.
    /// </summary>
    public class EntrySendOptions : SendOptions
    {
        public bool OverrideProgramOptions { get; set; }

        public EntrySendOptions()
        {
            OverrideProgramOptions = false;
            SendMethod = ProgramOptions.Instance.Send.SendMethod;
        }

        public SendMethods GetSendMethod(Content.Types contentType)
        {
            SendMethods method;

            if (OverrideProgramOptions)
            {
                method = SendMethod;
            }
            else
            {
                method = ProgramOptions.Instance.Send.SendMethod;
            }

            // Only plain text is ever sent as keystrokes; RTF and HTML always go through the
            // clipboard, whatever method was chosen.
            if (contentType == Content.Types.Text && method == SendMethods.SendKeys)
            {
                method = SendMethods.SendKeys;
            }
            else
            {
                method = SendMethods.ClipBoard;
            }

            return method;
        }
    }
}
