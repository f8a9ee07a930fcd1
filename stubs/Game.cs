// Stand-in for the game.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnlockableItem {
    public string unlockableName;
    public bool hasBeenUnlockedByPlayer, alreadyUnlocked, spawnsObject = true;
}

public class UnlockablesList {
    public List<UnlockableItem> unlockables = new();
}

public class StartOfRound : Unity.Netcode.NetworkBehaviour {
    public UnlockablesList unlockablesList = new();
    public List<int> savedUnlockables = new();

    public void LoadUnlockables() => savedUnlockables.ForEach(id => unlockablesList.unlockables[id].hasBeenUnlockedByPlayer = true);

    /// <summary>
    /// Runs at once on whoever calls it and sends nothing over the network, whereas a Unity Netcode
    /// server RPC is carried out on the server.
    /// </summary>
    public void BuyShipUnlockableServerRpc(int unlockableID, int newGroupCreditsAmount) {
        FindObjectOfType<Terminal>().groupCredits = newGroupCreditsAmount;
        var item = unlockablesList.unlockables[unlockableID];
        item.hasBeenUnlockedByPlayer = true;
        if (item.spawnsObject) {
            StartCoroutine(Spawn());
        }

        IEnumerator Spawn() {
            yield return null;
            var placeable = new GameObject(item.unlockableName).AddComponent<PlaceableShipObject>();
            (placeable.unlockableID, placeable.transform.position) = (unlockableID, transform.position);
        }
    }
}

public class Terminal : MonoBehaviour {
    public int groupCredits;
}

public class PlaceableShipObject : MonoBehaviour {
    public int unlockableID;
}

public class ShipBuildModeManager : MonoBehaviour {
    public static ShipBuildModeManager Instance;

    private void Awake() => Instance = this;

    public void PlaceShipObject(Vector3 placementPosition, Vector3 placementRotation, PlaceableShipObject placeableObject, bool placementSFX) {
        (placeableObject.transform.position, placeableObject.transform.eulerAngles) = (placementPosition, placementRotation);
    }
}
