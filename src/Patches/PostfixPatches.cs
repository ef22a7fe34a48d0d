/*
 * Adds knockdown outcomes to blows after the game has made its own decision. Both Harmony
 * postfixes run once the patched Mission method returns. Each one asks Logic.DecideKnockDown for a
 * roll and, on success, ORs a flag into the blow passed by reference. Flags are only ever added,
 * so a dismount or knockdown the game already chose is never removed.
 */
using HarmonyLib;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;

namespace KnockEmDown.Patches
{
    [HarmonyPatch]
    class PostfixPatches
    {
        [HarmonyPostfix]
        [HarmonyPatch(typeof(Mission), "DecideAgentDismountedByBlow")]
        public static void DecideAgentDismountedByBlow(
            Agent attackerAgent,
            Agent victimAgent,
            in AttackCollisionData collisionData,
            WeaponComponentData attackerWeapon,
            bool isInitialBlowShrugOff,
            ref Blow blow
            )
        {
            var knockDown = Utils.Logic.DecideKnockDown(attackerAgent, victimAgent, collisionData, attackerWeapon);
            if (knockDown)
            {
                // Each postfix rolls on its own, so the dismount flag and the knockdown flag are
                // decided independently of each other.
                blow.BlowFlag |= BlowFlags.CanDismount;
            }
        }

        [HarmonyPostfix]
        [HarmonyPatch(typeof(Mission), "DecideAgentKnockedByBlow")]
        public static void DecideAgentKnockedByBlow(
            Agent attacker,
            Agent victim,
            in AttackCollisionData collisionData,
            WeaponComponentData attackerWeapon,
            bool isInitialBlowShrugOff,
            ref Blow blow
            )
        {
            var knockDown = Utils.Logic.DecideKnockDown(attacker, victim, collisionData, attackerWeapon);
            if (knockDown)
            {
                blow.BlowFlag |= BlowFlags.KnockDown;
            }
        }
    }
}
