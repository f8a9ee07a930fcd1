// Stand-in for the loader's Harmony form PatchAll(Type), which Lib.Harmony lacks.
namespace HarmonyLib;

public static class PatchAllType {
    public static void PatchAll(this Harmony harmony, System.Type type) => harmony.CreateClassProcessor(type).Patch();
}
