/*
 * Pins down which setting decides each blow: the chance per weapon class, kicks, alternative
 * attacks, PlayerOnly and non-human agents, plus the startup text. Each case raises only the
 * chance under test to 1 from the zeros Game.Start leaves, so outcomes are fixed rather than
 * random.
 */
using System.Collections.Generic;
using KnockEmDown.Utils;
using TaleWorlds.Core;
using Xunit;

namespace KnockEmDown.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Expected when a chance is granted: one flag from each of the two decisions Game.Blow
        /// runs.
        /// </summary>
        private const BlowFlags Both = BlowFlags.KnockDown | BlowFlags.CanDismount;

        [Fact]
        public void ChanceOfZeroNeverGrantsAndOneAlwaysDoes()
        {
            for (var roll = 0; roll < 1000; roll++)
            {
                Assert.False(Helper.IsChanceGranted(0f));
                Assert.True(Helper.IsChanceGranted(1f));
            }
        }

        [Fact]
        public void EachWeaponClassReadsItsOwnChanceAndAnUnlistedClassNone()
        {
            // Several classes share one setting: both shields read ChanceShield, and Arrow, Bolt
            // and Cartridge read ChanceProjectile; Mace reads ChanceOneHandedMace.
            var chances = new Dictionary<WeaponClass, string>
            {
                { WeaponClass.SmallShield, "ChanceShield" },
                { WeaponClass.LargeShield, "ChanceShield" },
                { WeaponClass.OneHandedSword, "ChanceOneHandedSword" },
                { WeaponClass.OneHandedPolearm, "ChanceOneHandedPolearm" },
                { WeaponClass.OneHandedAxe, "ChanceOneHandedAxe" },
                { WeaponClass.Mace, "ChanceOneHandedMace" },
                { WeaponClass.Dagger, "ChanceDagger" },
                { WeaponClass.TwoHandedAxe, "ChanceTwoHandedAxe" },
                { WeaponClass.TwoHandedMace, "ChanceTwoHandedMace" },
                { WeaponClass.TwoHandedPolearm, "ChanceTwoHandedPolearm" },
                { WeaponClass.TwoHandedSword, "ChanceTwoHandedSword" },
                { WeaponClass.ThrowingAxe, "ChanceThrowingAxe" },
                { WeaponClass.ThrowingKnife, "ChanceThrowingKnife" },
                { WeaponClass.Javelin, "ChanceJavelin" },
                { WeaponClass.Stone, "ChanceStone" },
                { WeaponClass.Arrow, "ChanceProjectile" },
                { WeaponClass.Bolt, "ChanceProjectile" },
                { WeaponClass.Cartridge, "ChanceProjectile" }
            };
            foreach (var chance in chances)
            {
                // Starting again each round sets every other chance back to 0, so Both can only
                // come from the one chance set to 1.
                Game.Start(Game.ShippedSubModuleXml);
                typeof(Settings.KnockEmDownSettings).GetProperty(chance.Value).SetValue(Game.Settings, 1f);
                Assert.Equal(Both, Game.Blow(chance.Key));
            }
            // With every listed chance and ChanceKick at 1, an Undefined class still getting None
            // shows it reads none of them.
            foreach (var chance in chances.Values)
            {
                typeof(Settings.KnockEmDownSettings).GetProperty(chance).SetValue(Game.Settings, 1f);
            }
            Game.Settings.ChanceKick = 1f;
            Assert.Equal(BlowFlags.None, Game.Blow(WeaponClass.Undefined));
        }

        [Fact]
        public void KickReadsChanceKick()
        {
            Game.Start(Game.ShippedSubModuleXml);
            Game.Settings.ChanceWeaponPunch = 1f;
            // ChanceKick is 0, so an alternative kick gets None despite ChanceWeaponPunch at 1: a
            // blow with no weapon reads ChanceKick even when alternative.
            Assert.Equal(BlowFlags.None, Game.Blow(null, alternative: true));
            Game.Settings.ChanceKick = 1f;
            Assert.Equal(Both, Game.Blow(null));
        }

        [Fact]
        public void AlternativeAttackReadsChanceWeaponPunchWhateverTheWeapon()
        {
            Game.Start(Game.ShippedSubModuleXml);
            Game.Settings.ChanceShield = 1f;
            // The shield's own chance at 1 is ignored for an alternative attack; then Undefined,
            // which otherwise reads no chance, is granted through ChanceWeaponPunch.
            Assert.Equal(BlowFlags.None, Game.Blow(WeaponClass.LargeShield, alternative: true));
            Game.Settings.ChanceWeaponPunch = 1f;
            Assert.Equal(Both, Game.Blow(WeaponClass.Undefined, alternative: true));
        }

        [Fact]
        public void PlayerOnlyPassesOnlyThePlayersBlowOnAnother()
        {
            Game.Start(Game.ShippedSubModuleXml);
            Game.Settings.ChanceDagger = 1f;
            Game.Settings.PlayerOnly = true;
            // With PlayerOnly on, an AI attacker and a blow on the player both get None; only the
            // player hitting another agent passes.
            Assert.Equal(BlowFlags.None, Game.Blow(WeaponClass.Dagger, byPlayer: false));
            Assert.Equal(BlowFlags.None, Game.Blow(WeaponClass.Dagger, onPlayer: true));
            Assert.Equal(Both, Game.Blow(WeaponClass.Dagger));
        }

        [Fact]
        public void NonHumanAttackerOrVictimGetsNone()
        {
            Game.Start(Game.ShippedSubModuleXml);
            Game.Settings.ChanceDagger = 1f;
            Assert.Equal(BlowFlags.None, Game.Blow(WeaponClass.Dagger, humanAttacker: false));
            Assert.Equal(BlowFlags.None, Game.Blow(WeaponClass.Dagger, humanVictim: false));
        }

        [Fact]
        public void SubModuleXmlWithoutNativeGivesAnEmptyBannerlordVersion()
        {
            // No DependedModule named Native, so the Bannerlord version is empty; Start trims the
            // output, so the expected text ends at Bannerlord.
            var subModuleXml = "<Module><Name value=\"Mod\"/><Version value=\"v2\"/><DependedModules>"
                + "<DependedModule Id=\"Other\" DependentVersion=\"v9\"/></DependedModules></Module>";
            Assert.Equal("Mod v2 for Bannerlord", Game.Start(subModuleXml));
        }
    }
}
