// Stand-in for Ixvonix.Client.PresentationService.Srv, the maker's client shell services: the zdMgr
// facade, the signed-in user (a sign-in stand-in that takes StationCode and UserName from the host's
// appSettings) and the client settings (the host's appSettings).
using System.Configuration;

namespace Ixvonix.Client.PresentationService
{
    public static class Srv
    {
        public static BCFacadeService bcf = new BCFacadeService();
        public static OnlineUser OnlineUser = new OnlineUser();
        public static ClientConfiguration Configuration = new ClientConfiguration();
    }

    public class OnlineUser
    {
        public string StationCode
        {
            get { return ConfigurationManager.AppSettings["StationCode"]; }
        }
        public string UserName
        {
            get { return ConfigurationManager.AppSettings["UserName"]; }
        }
    }

    public class ClientConfiguration
    {
        public string this[string key]
        {
            get { return ConfigurationManager.AppSettings[key]; }
        }
    }
}
