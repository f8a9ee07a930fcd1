// Stand-in for the loader's Harmony.PatchAll(Type).
namespace HarmonyLib;

public static class PatchAllType {
    public static void PatchAll(this Harmony harmony, System.Type type) => harmony.CreateClassProcessor(type).Patch();
}
