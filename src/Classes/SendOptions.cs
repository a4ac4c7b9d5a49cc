namespace TalvoVik.Classes
{
    /// <summary>
    /// Chooses how expanded text is delivered, via the clipboard or simulated key strokes;
    /// simulated keys are the default.
    /// </summary>
    public class SendOptions
    {
        public enum SendMethods
        {
            ClipBoard,
            SendKeys
        }
        public SendMethods SendMethod { get; set; }

        public SendOptions()
        {
            SendMethod = SendMethods.SendKeys;
        }
    }
}
