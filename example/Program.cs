// Does the game's part: loads the module as the game does, then decides each blow named on the command line
// through the game's Mission methods, which the mod's Harmony postfixes extend.
// A blow is a WeaponClass name, or kick for no weapon, followed by any of :ai (the attacker is not the player),
// :alt (an alternative attack) and :horse (the victim is not human).
using System;
using System.Linq;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;

namespace KnockEmDown.Example
{
    static class Program
    {
        static void Main(string[] args)
        {
            MBSubModuleBase subModule = new SubModule();
            subModule.OnSubModuleLoad();
            subModule.OnBeforeInitialModuleScreenSetAsRoot();

            foreach (var arg in args)
            {
                var parts = arg.Split(':');
                var attacker = new Agent { IsMainAgent = !parts.Contains("ai"), IsHuman = true };
                var victim = new Agent { IsHuman = !parts.Contains("horse") };
                var collisionData = new AttackCollisionData { IsAlternativeAttack = parts.Contains("alt") };
                var weapon = parts[0] == "kick" ? null : new WeaponComponentData((WeaponClass)Enum.Parse(typeof(WeaponClass), parts[0]));
                var blow = new Blow();
                Mission.DecideAgentKnockedByBlow(attacker, victim, collisionData, weapon, false, ref blow);
                Mission.DecideAgentDismountedByBlow(attacker, victim, collisionData, weapon, false, ref blow);
                Console.WriteLine(arg + ": " + blow.BlowFlag);
            }
        }
    }
}
