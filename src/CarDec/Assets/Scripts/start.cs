/*
 * Button handlers start a host, or connect as a client to the address typed into the text field,
 * through the NetworkManager singleton.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Networking.Match;

public class start : NetworkBehaviour
{
    public Text iptxt;

    public void OnHOST()
    {
        NetworkManager.singleton.StartHost();
    }

    public void OnJoin()
    {
        NetworkManager.singleton.networkAddress = iptxt.text;
        NetworkManager.singleton.StartClient();
    }
  
}
