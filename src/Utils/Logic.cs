/*
 * Decides whether one blow knocks its victim down by turning the attacker's weapon into a
 * configured chance and rolling it. Both postfixes call DecideKnockDown with the blow's agents,
 * collision data and weapon. It drops non-human agents and, when PlayerOnly is set, any blow not
 * made by the player. It then maps the weapon class to one Helper.settings value and hands that
 * value to Helper.IsChanceGranted.
 */
using TaleWorlds.Core;
using KnockEmDown.Utils;
using TaleWorlds.MountAndBlade;
using TaleWorlds.Library;

namespace KnockEmDown.Utils
{
    class Logic
    {
        /// <summary>
        /// Returns true only when a roll succeeds. Every early exit returns false, which the
        /// patches treat as leaving the blow unchanged.
        /// </summary>
        public static bool DecideKnockDown(
            Agent attacker,
            Agent victim,
            in AttackCollisionData collisionData,
            WeaponComponentData attackerWeapon)
        {
            float probability;
            WeaponClass weaponClass = WeaponClass.Undefined;

            // Passes only when the player's agent is the attacker and is not also the victim.
            if (Helper.settings.PlayerOnly && (!attacker.IsMainAgent || victim.IsMainAgent)) return false;
            // Non-human agents, such as mounts, are excluded on either side.
            if (!attacker.IsHuman || !victim.IsHuman) return false;

            try
            {
                // A null weapon is treated as a kick and returns at once, so the weapon-punch
                // override below never applies to kicks.
                if (attackerWeapon is null) // kick
                {
                    probability = Helper.settings.ChanceKick;
                    return Helper.IsChanceGranted(probability);
                }
            }
            catch (System.Exception)
            {
                // On failure the method shows a red message and reports no knockdown, so the
                // game's own flags stand.
                InformationManager.DisplayMessage(new InformationMessage("KnockEmDown Error: Issue with attackerWeapon/collisionData!", Colors.Red));
                return false;
            }

            try
            {
                weaponClass = attackerWeapon.WeaponClass;
                if (weaponClass.Equals(null)) return false;
            }
            catch (System.Exception)
            {
                InformationManager.DisplayMessage(new InformationMessage("KnockEmDown Error: Issue with WeaponClass!", Colors.Red));
                return false;
            }

            // The first matching class sets the chance. Any class not listed gets 0, which never
            // succeeds.
            if (weaponClass == WeaponClass.LargeShield || weaponClass == WeaponClass.SmallShield) // shield bash
            {
                probability = Helper.settings.ChanceShield;
            }
            else if (weaponClass == WeaponClass.OneHandedSword) // one handed sword
            {
                probability = Helper.settings.ChanceOneHandedSword;
            }
            else if (weaponClass == WeaponClass.OneHandedPolearm) // one handed polearm
            {
                probability = Helper.settings.ChanceOneHandedPolearm;
            }
            else if (weaponClass == WeaponClass.OneHandedAxe) // one handed axe
            {
                probability = Helper.settings.ChanceOneHandedAxe;
            }
            else if (weaponClass == WeaponClass.Mace) // one handed mace
            {
                probability = Helper.settings.ChanceOneHandedMace;
            }
            else if (weaponClass == WeaponClass.Dagger) // dagger
            {
                probability = Helper.settings.ChanceDagger;
            }
            else if (weaponClass == WeaponClass.TwoHandedAxe) // two handed axe
            {
                probability = Helper.settings.ChanceTwoHandedAxe;
            }
            else if (weaponClass == WeaponClass.TwoHandedMace) // two handed mace
            {
                probability = Helper.settings.ChanceTwoHandedMace;
            }
            else if (weaponClass == WeaponClass.TwoHandedPolearm) // two handed polearm
            {
                probability = Helper.settings.ChanceTwoHandedPolearm;
            }
            else if (weaponClass == WeaponClass.TwoHandedSword) // two handed sword
            {
                probability = Helper.settings.ChanceTwoHandedSword;
            }
            else if (weaponClass == WeaponClass.ThrowingAxe) // throwing axe
            {
                probability = Helper.settings.ChanceThrowingAxe;
            }
            else if (weaponClass == WeaponClass.ThrowingKnife) // throwing knife
            {
                probability = Helper.settings.ChanceThrowingKnife;
            }
            else if (weaponClass == WeaponClass.Javelin) // javelin
            {
                probability = Helper.settings.ChanceJavelin;
            }
            else if (weaponClass == WeaponClass.Stone) // stone
            {
                probability = Helper.settings.ChanceStone;
            }
            else if (weaponClass == WeaponClass.Arrow || weaponClass == WeaponClass.Bolt || weaponClass == WeaponClass.Cartridge) // arrow, bolt or cartridge
            {
                probability = Helper.settings.ChanceProjectile;
            }
            else
            {
                probability = 0f;
            }

            // An alternative attack replaces the class chance; for example, a two-handed sword at
            // 0.8 with ChanceWeaponPunch 0.2 rolls at 20 percent.
            if (collisionData.IsAlternativeAttack) probability = Helper.settings.ChanceWeaponPunch; // weapon punch (override)

            // A chance of 0.25 becomes 25 and succeeds on rolls 1 to 25, one time in four.
            if (Helper.IsChanceGranted(probability)) return true;
            return false;
        }
    }
}
