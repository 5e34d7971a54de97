/*
 * Holds the credential shared app-wide through one static field.
 */
namespace OutlookAddIn3.Classes
{
    class Credentials
    {

        public static OutlookAddIn3.ServiceReference1.Credential LoggedCredential;
    }
}
