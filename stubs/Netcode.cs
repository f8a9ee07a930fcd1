// Stand-in for Unity Netcode.
namespace Unity.Netcode;

public class NetworkBehaviour : UnityEngine.MonoBehaviour {
    public bool IsServer;
}
