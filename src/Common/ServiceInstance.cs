using System.ServiceModel;
using OutlookAddIn3.ServiceReference1;
using OutlookAddIn3.ServiceReference2;

namespace OutlookAddIn3.Common
{
    /// <summary>
    /// Builds the clients of the CRM web service and of the add-in settings service, on the
    /// addresses in Properties.Resources.
    /// </summary>
    public class ServiceInstance
    {
        /// <summary>
        /// A new client on each call; the caller closes it when done.
        /// </summary>
        public static Service1Client GetInstanse()
        {
            return new Service1Client(GetBinding(), new EndpointAddress(Properties.Resources.webapiservice));
        }

        public static Service1Client Instance
        {
            get { return GetInstanse(); }
        }

        public static IquasarioliveClient GetQuasarioLiveInstance()
        {
            return new IquasarioliveClient(GetBinding(), new EndpointAddress(Properties.Resources.AddinSetting));
        }

        private static BasicHttpBinding GetBinding()
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            return binding;
        }
    }
}
