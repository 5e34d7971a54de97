namespace OutlookAddIn3.Common
{
    /// <summary>
    /// Texts shown by the register screen.
    /// </summary>
    public class Message
    {
        public const string Registerwindowcaption = "Register for Teldatro CRM Online";
        public const string Registersuccess = "Your account has been registered successfully.";
        public const string Registerfail = "Registration failed. Please try again later.";
    }
}
