// Stand-in for Unity's UI and UNet, with no sockets.
namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }
}

namespace UnityEngine.Networking.Match
{
}

namespace UnityEngine.Networking
{
    public class NetworkBehaviour : MonoBehaviour
    {
        public bool isLocalPlayer;
    }

    public class NetworkManager
    {
        public static NetworkManager singleton = new();
        public string networkAddress = "localhost";
        public string started;

        /// <summary>
        /// Sets a flag only; UNet's also starts a server.
        /// </summary>
        public void StartHost() => started = "host";
        public void StartClient() => started = "client";
    }
}
