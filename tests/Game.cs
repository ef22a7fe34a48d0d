using System;
using System.IO;
using KnockEmDown.Settings;
using MCM.Abstractions.Settings.Base.Global;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;
using Xunit;

// The tests share the working folder, the patched Mission and the one settings instance.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KnockEmDown.Tests
{
    /// <summary>
    /// Does the game's part for the tests: loads the module once, as the game does, and lands blows through Mission.
    /// </summary>
    static class Game
    {
        private static readonly MBSubModuleBase subModule = Load();

        private static MBSubModuleBase Load()
        {
            MBSubModuleBase loaded = new SubModule();
            loaded.OnSubModuleLoad();
            return loaded;
        }

        public static string ShippedSubModuleXml => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SubModule.xml"));

        /// <summary>
        /// Lays out a game folder whose module holds this SubModule.xml, works from its bin/Win64_Shipping_Client
        /// and returns the startup message; every setting is back at 0 and PlayerOnly off.
        /// </summary>
        public static string Start(string subModuleXml)
        {
            var workingFolder = Directory.GetCurrentDirectory();
            var root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            root.CreateSubdirectory("Modules/KnockEmDown");
            File.WriteAllText(Path.Combine(root.FullName, "Modules/KnockEmDown/SubModule.xml"), subModuleXml);
            Directory.SetCurrentDirectory(root.CreateSubdirectory("bin/Win64_Shipping_Client").FullName);
            foreach (var property in typeof(ISettingsProvider).GetProperties())
            {
                property.SetValue(Settings, property.PropertyType == typeof(bool) ? (object)false : 0f);
            }

            var output = Console.Out;
            var console = new StringWriter();
            Console.SetOut(console);
            try
            {
                subModule.OnBeforeInitialModuleScreenSetAsRoot();
            }
            finally
            {
                Console.SetOut(output);
                Directory.SetCurrentDirectory(workingFolder);
                root.Delete(true);
            }
            return console.ToString().Trim();
        }

        public static KnockEmDownSettings Settings => GlobalSettings<KnockEmDownSettings>.Instance;

        /// <summary>
        /// Lands one blow through both patched Mission decisions and returns the flags it ends with;
        /// a null weapon class is a kick.
        /// </summary>
        public static BlowFlags Blow(WeaponClass? weaponClass, bool alternative = false, bool byPlayer = true,
            bool onPlayer = false, bool humanAttacker = true, bool humanVictim = true)
        {
            var attacker = new Agent { IsMainAgent = byPlayer, IsHuman = humanAttacker };
            var victim = new Agent { IsMainAgent = onPlayer, IsHuman = humanVictim };
            var collisionData = new AttackCollisionData { IsAlternativeAttack = alternative };
            var weapon = weaponClass.HasValue ? new WeaponComponentData(weaponClass.Value) : null;
            var blow = new Blow();
            Mission.DecideAgentKnockedByBlow(attacker, victim, collisionData, weapon, false, ref blow);
            Mission.DecideAgentDismountedByBlow(attacker, victim, collisionData, weapon, false, ref blow);
            return blow.BlowFlag;
        }
    }
}
