/*
 * Entry point the game loads. It applies every Harmony patch in the assembly at load time, and
 * before the main menu appears it caches the settings and shows the mod's name.
 */
using HarmonyLib;
using TaleWorlds.MountAndBlade;
using KnockEmDown.Utils;
using TaleWorlds.Core;
using TaleWorlds.Library;

namespace KnockEmDown
{
    public class SubModule : MBSubModuleBase
    {
        protected override void OnSubModuleLoad()
        {
            var harmony = new Harmony("bannerlord.knockemdown");
            harmony.PatchAll();
        }

        protected override void OnBeforeInitialModuleScreenSetAsRoot()
        {
            // Must run before GetModName, which reads settings.FolderName to find SubModule.xml.
            Helper.settings = MCM.Abstractions.Settings.Base.Global.GlobalSettings<Settings.KnockEmDownSettings>.Instance;

            InformationManager.DisplayMessage(new InformationMessage(Helper.GetModName(), Colors.Yellow));
        }
    }
}
