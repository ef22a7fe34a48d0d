/*
 * Checks the mod end to end: each test starts a game from the shipped SubModule.xml, raises a
 * chance on the shared settings and lands a blow through Mission.
 */
using TaleWorlds.Core;
using Xunit;

namespace KnockEmDown.Tests
{
    public class JobTests
    {
        [Fact]
        public void BlowWithAChanceOfOneIsKnockedDown()
        {
            // Start puts every chance back at 0 and PlayerOnly off, undoing what an earlier test
            // set.
            Game.Start(Game.ShippedSubModuleXml);
            Game.Settings.ChanceOneHandedSword = 1f;
            Assert.True(Game.Blow(WeaponClass.OneHandedSword).HasFlag(BlowFlags.KnockDown));
        }

        [Fact]
        public void BlowWithAChanceOfOneDismounts()
        {
            Game.Start(Game.ShippedSubModuleXml);
            Game.Settings.ChanceOneHandedSword = 1f;
            Assert.True(Game.Blow(WeaponClass.OneHandedSword).HasFlag(BlowFlags.CanDismount));
        }

        [Fact]
        public void StartupMessageReadsTheShippedSubModuleXml()
        {
            Assert.Equal("Knock 'Em Down v1.0.0 for Bannerlord v1.2.0", Game.Start(Game.ShippedSubModuleXml));
        }

        [Fact]
        public void ChanceChangedBetweenTwoBlowsAppliesToTheNext()
        {
            Game.Start(Game.ShippedSubModuleXml);
            // ChanceJavelin is still 0 here; the change to 1 is read by the very next blow through
            // the same settings instance.
            Assert.Equal(BlowFlags.None, Game.Blow(WeaponClass.Javelin));
            Game.Settings.ChanceJavelin = 1f;
            Assert.Equal(BlowFlags.KnockDown | BlowFlags.CanDismount, Game.Blow(WeaponClass.Javelin));
        }
    }
}
