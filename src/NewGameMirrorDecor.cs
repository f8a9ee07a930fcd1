/*
 * Automatically buys the ship unlockable named "Mirror" on the host when it is not already
 * unlocked, then moves it next to the suit rack. Awake stores the logger and applies the single
 * Harmony patch. The postfix runs after StartOfRound.LoadUnlockables, finds the mirror's list
 * index, buys it through the server RPC and starts a coroutine on the StartOfRound instance. That
 * coroutine waits for the spawned placeable object and places it at an offset from the rack.
 */
using System.Collections;
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using Unity.Netcode;
using UnityEngine;

namespace NewGameMirrorDecor {

    [BepInPlugin(modGUID, modName, modVersion)]
    public class NewGameMirrorDecor : BaseUnityPlugin {

        public const string modGUID = "Peldador.NewGameMirrorDecor";
        public const string modName = "New Game Mirror Decor";
        public const string modVersion = "1.0.0.0";

        /// <summary>
        /// Set in Awake and read by the static patch class, so the patch must not run before Awake.
        /// </summary>
        internal static ManualLogSource Log;

        private readonly Harmony harmony = new Harmony(modGUID);

        private void Awake() {
            Log = Logger;
            harmony.PatchAll(typeof(UnlockMirrorOnStart));
        }
    }

    [HarmonyPatch(typeof(StartOfRound), "LoadUnlockables")]
    internal class UnlockMirrorOnStart {
        private const string MirrorName = "Mirror";
        private const string SuitRackPath = "Environment/HangarShip/NurbsPath.002";

        [HarmonyPostfix]
        private static void Postfix(ref StartOfRound __instance) {
            // Only the server buys and places the mirror, so clients never issue their own
            // purchase.
            if (!__instance.IsServer) {
                return;
            }

            var unlockables = __instance.unlockablesList.unlockables;
            int mirrorId = -1;
            UnlockableItem item = null;

            // There is no break, so if several entries share the name, the last index wins.
            for (int x = 0; x < unlockables.Count; x++) {
                var unlock = unlockables[x];
                if (unlock.unlockableName == MirrorName) {
                    mirrorId = x;
                    item = unlock;
                }
            }

            if (item == null || mirrorId < 0) {
                NewGameMirrorDecor.Log.LogError("Could not find `Mirror` in the list of ship unlocks. Is the `MirrorDecor` mod installed?");
                return;
            }

            // Returning here keeps an already owned mirror from being bought again.
            if (item.hasBeenUnlockedByPlayer || item.alreadyUnlocked) {
                return;
            }

            var terminal = Object.FindObjectOfType<Terminal>();
            if (terminal == null) {
                NewGameMirrorDecor.Log.LogError("The terminal object was not found. Cannot unlock `Mirror`.");
                return;
            }

            // The list index doubles as the unlockable id that the coroutine later matches against
            // unlockableID.
            __instance.BuyShipUnlockableServerRpc(mirrorId, terminal.groupCredits);
            NewGameMirrorDecor.Log.LogInfo("Unlocked `Mirror`.");

            // The patch is static, so the coroutine runs on the StartOfRound instance.
            __instance.StartCoroutine(FindAndMoveMirror(mirrorId));
        }

        private static IEnumerator FindAndMoveMirror(int mirrorId) {
            PlaceableShipObject mirrorObj = null;
            // Retries up to 100 times, 0.1 s apart (about 10 s), because the object is not spawned
            // immediately after the purchase.
            for (int tries = 100; tries > 0 && mirrorObj == null; tries--) {
                var placeables = Object.FindObjectsOfType<PlaceableShipObject>();
                foreach (var p in placeables) {
                    if (p.unlockableID == mirrorId) {
                        mirrorObj = p;
                        break;
                    }
                }
                if (mirrorObj == null) {
                    yield return new WaitForSeconds(0.1f);
                }
            }

            if (mirrorObj == null) {
                NewGameMirrorDecor.Log.LogError("Could not move `Mirror`: The object was never spawned.");
                yield break;
            }

            var rack = GameObject.Find(SuitRackPath);
            if (rack == null) {
                NewGameMirrorDecor.Log.LogError("Could not find suit rack at path `Environment/HangarShip/NurbsPath.002`.");
                yield break;
            }

            // The offset is in the rack's local space, and TransformPoint converts it to world
            // coordinates.
            Vector3 rackOffset = new Vector3(-1.84f, -0.06f, -0.16f);
            Vector3 mirrorPos = rack.transform.TransformPoint(rackOffset);
            // Keeps the mirror's current height, so only the horizontal position comes from the
            // rack.
            mirrorPos.y = mirrorObj.transform.position.y;

            // Euler angles in degrees for the placed mirror.
            Vector3 mirrorRot = new Vector3(270f, -90f, 90f);
            ShipBuildModeManager.Instance.PlaceShipObject(mirrorPos, mirrorRot, mirrorObj, false);
            NewGameMirrorDecor.Log.LogInfo($"Moved `{MirrorName}` next to suit rack ({mirrorPos.x}, {mirrorPos.y}, {mirrorPos.z}).");
        }
    }
}
