// Stand-in for the game's engine library TaleWorlds.MountAndBlade (not rebuilt): the module base class,
// agents and the two blow decisions of a mission that the mod patches.
using System.Runtime.CompilerServices;
using TaleWorlds.Core;

namespace TaleWorlds.MountAndBlade
{
    public abstract class MBSubModuleBase
    {
        protected internal virtual void OnSubModuleLoad()
        {
        }

        protected internal virtual void OnBeforeInitialModuleScreenSetAsRoot()
        {
        }
    }

    public class Agent
    {
        public bool IsMainAgent { get; set; }
        public bool IsHuman { get; set; }
    }

    public struct AttackCollisionData
    {
        public bool IsAlternativeAttack { get; set; }
    }

    public class Mission
    {
        /// <summary>
        /// Stands for the game's own decision, which is not rebuilt: the blow keeps the flags it came with.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecideAgentDismountedByBlow(Agent attackerAgent, Agent victimAgent, in AttackCollisionData collisionData, WeaponComponentData attackerWeapon, bool isInitialBlowShrugOff, ref Blow blow)
        {
        }

        /// <summary>
        /// Stands for the game's own decision, which is not rebuilt: the blow keeps the flags it came with.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecideAgentKnockedByBlow(Agent attacker, Agent victim, in AttackCollisionData collisionData, WeaponComponentData attackerWeapon, bool isInitialBlowShrugOff, ref Blow blow)
        {
        }
    }
}
