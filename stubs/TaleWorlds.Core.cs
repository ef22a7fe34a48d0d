// Stand-in for the game's engine library TaleWorlds.Core (not rebuilt): the message log, blows and weapon data.
using System;
using TaleWorlds.Library;

namespace TaleWorlds.Core
{
    public class InformationMessage
    {
        public InformationMessage(string information, Color color)
        {
            Information = information;
            Color = color;
        }

        public string Information { get; }
        public Color Color { get; }
    }

    public static class InformationManager
    {
        /// <summary>
        /// The game shows the message in its message log; here it goes to the console.
        /// </summary>
        public static void DisplayMessage(InformationMessage message)
        {
            Console.WriteLine(message.Information);
        }
    }

    [Flags]
    public enum BlowFlags
    {
        None = 0,
        KnockDown = 1,
        CanDismount = 2
    }

    public struct Blow
    {
        public BlowFlags BlowFlag;
    }

    public enum WeaponClass
    {
        Undefined,
        Dagger,
        OneHandedSword,
        TwoHandedSword,
        OneHandedAxe,
        TwoHandedAxe,
        Mace,
        TwoHandedMace,
        OneHandedPolearm,
        TwoHandedPolearm,
        Stone,
        ThrowingAxe,
        ThrowingKnife,
        Javelin,
        Arrow,
        Bolt,
        Cartridge,
        SmallShield,
        LargeShield
    }

    public class WeaponComponentData
    {
        public WeaponComponentData(WeaponClass weaponClass)
        {
            WeaponClass = weaponClass;
        }

        public WeaponClass WeaponClass { get; }
    }
}
