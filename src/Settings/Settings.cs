/*
 * Declares the mod's options for the MCM settings menu: PlayerOnly, which limits knockdowns to
 * blows by the player, and one knockdown chance per weapon category. Each chance is a float from 0
 * to 1 and is shown as a whole percent. MCM builds the menu from the attributes and keeps the
 * values. SubModule stores the global instance in Helper.settings, where Logic.DecideKnockDown
 * reads one chance per blow and Helper.IsChanceGranted rolls it. Every chance defaults to 0, and a
 * chance of 0 or less never succeeds, so nothing changes until a player raises a value.
 */
using MCM.Abstractions.Attributes;
using MCM.Abstractions.Attributes.v2;
using MCM.Abstractions.Settings.Base.Global;

namespace KnockEmDown.Settings
{
    /// <summary>
    /// Describes the connection between the mod and the settings.
    /// </summary>
    internal interface ISettingsProvider
    {
        /// <summary>
        /// General
        /// </summary>
        bool PlayerOnly { get; set; }

        /// <summary>
        /// Other weapons
        /// </summary>
        float ChanceKick { get; set; }
        /// <summary>
        /// In Logic, Shield covers both large and small shields, and Projectile covers arrows,
        /// bolts and cartridges.
        /// </summary>
        float ChanceShield { get; set; }
        float ChanceProjectile { get; set; }
        /// <summary>
        /// The weapon-punch chance replaces the weapon's own chance for any alternative attack.
        /// </summary>
        float ChanceWeaponPunch { get; set; }

        /// <summary>
        /// One handed weapons
        /// </summary>
        float ChanceOneHandedSword { get; set; }
        float ChanceOneHandedPolearm { get; set; }
        float ChanceOneHandedAxe { get; set; }
        /// <summary>
        /// Read for WeaponClass.Mace; two-handed maces use ChanceTwoHandedMace.
        /// </summary>
        float ChanceOneHandedMace { get; set; }
        float ChanceDagger { get; set; }

        /// <summary>
        /// Two handed weapons
        /// </summary>
        float ChanceTwoHandedSword { get; set; }
        float ChanceTwoHandedPolearm { get; set; }
        float ChanceTwoHandedAxe { get; set; }
        float ChanceTwoHandedMace { get; set; }

        /// <summary>
        /// Throwing weapons
        /// </summary>
        float ChanceThrowingAxe { get; set; }
        float ChanceThrowingKnife { get; set; }
        float ChanceJavelin { get; set; }
        float ChanceStone { get; set; }
    }

    /// <summary>
    /// The self-referencing generic base gives MCM one global instance, which SubModule fetches as
    /// GlobalSettings&lt;KnockEmDownSettings&gt;.Instance. The rest of the code reads this class
    /// directly through Helper.settings.
    /// </summary>
    internal class KnockEmDownSettings : AttributeGlobalSettings<KnockEmDownSettings>, ISettingsProvider
    {
        /// <summary>
        /// Id names this settings set to MCM, so values saved under a different Id are not read
        /// back.
        /// </summary>
        public override string Id => "KnockEmDown";
        public override string DisplayName => "Knock 'Em Down";
        /// <summary>
        /// Helper.GetModName also uses this to build ../../Modules/{FolderName}/SubModule.xml. It
        /// must match the module's folder, or reading the name fails when the menu loads.
        /// </summary>
        public override string FolderName => "KnockEmDown";
        public override string FormatType => "json2";

        /// <summary>
        /// The {=...} prefix is a Bannerlord localization key, with the English fallback after it.
        /// Properties join these with "/" to nest each weapon group under Knock Down Chances,
        /// ordered by GroupOrder from General (1) to Others (5).
        /// </summary>
        private const string groupKnockDownChances = "{=KED_uCynII}Knock Down Chances";
        private const string groupOneHanded = "{=KED_mVk0pB}One Handed Weapons";
        private const string groupTwoHanded = "{=KED_qTQB72}Two Handed Weapons";
        private const string groupThrowing = "{=KED_CBFiHR}Throwing Weapons";
        private const string groupOther = "{=KED_oOWSQs}Others";

        /// <summary>
        /// When true, Logic lets a blow through only if the player's agent is the attacker and not
        /// the victim. RequireRestart is false because Logic reads Helper.settings again on every
        /// blow.
        /// </summary>
        [SettingPropertyBool("{=KED_bYoL14}Player only", Order = 0, RequireRestart = false, HintText = "{=KED_12Qb2p}Only the player is allowed to knock down enemies")]
        [SettingPropertyGroup(groupKnockDownChances + "/{=KED_ErnbbQ}General", GroupOrder = 1)]
        public bool PlayerOnly { get; set; } = false;

        /// <summary>
        /// The bounds 0 and 1 with the "0 %" format show the fraction as a percent. IsChanceGranted
        /// rounds it to a whole percent, so 0.456 becomes 46 and wins on rolls 1 to 46. Kick is
        /// chosen when the blow has no weapon.
        /// </summary>
        [SettingPropertyFloatingInteger("{=KED_7tZIL5}Kick", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_FbZ517}Chance attacker knocks down enemy with a kick")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupOther, GroupOrder = 5)]
        public float ChanceKick { get; set; } = 0f;

        /// <summary>
        /// Read for both the LargeShield and SmallShield classes.
        /// </summary>
        [SettingPropertyFloatingInteger("{=KED_cOcZVz}Shield Bash", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_XvSaF3}Chance attacker knocks down enemy with a shield bash")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupOther, GroupOrder = 5)]
        public float ChanceShield { get; set; } = 0f;

        /// <summary>
        /// Logic also uses this for cartridges, not only for arrows and bolts.
        /// </summary>
        [SettingPropertyFloatingInteger("{=KED_akDVga}Projectile", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_HINUJv}Chance attacker knocks down enemy with an arrow or a bolt")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupOther, GroupOrder = 5)]
        public float ChanceProjectile { get; set; } = 0f;

        /// <summary>
        /// Read whenever the collision is an alternative attack, replacing the weapon's own chance,
        /// including the 0 given to unlisted classes. Kicks return before this override is reached.
        /// </summary>
        [SettingPropertyFloatingInteger("{=KED_yCFoeI}Weapon Punch", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_Mbewrb}Chance attacker knocks down enemy with a weapon punch")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupOther, GroupOrder = 5)]
        public float ChanceWeaponPunch { get; set; } = 0f;

        /// <summary>
        /// All one-handed entries use GroupOrder 2, which places them second, after General.
        /// </summary>
        [SettingPropertyFloatingInteger("{=KED_4yMkWD}One Handed Sword", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_TftsFS}Chance attacker knocks down enemy with an one handed sword")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupOneHanded, GroupOrder = 2)]
        public float ChanceOneHandedSword { get; set; } = 0f;

        [SettingPropertyFloatingInteger("{=KED_Fh4ZKw}One Handed Polearm", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_LGU7Aw}Chance attacker knocks down enemy with an one handed polearm")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupOneHanded, GroupOrder = 2)]
        public float ChanceOneHandedPolearm { get; set; } = 0f;

        [SettingPropertyFloatingInteger("{=KED_zD2JgD}One Handed Axe", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_TO81sl}Chance attacker knocks down enemy with an one handed axe")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupOneHanded, GroupOrder = 2)]
        public float ChanceOneHandedAxe { get; set; } = 0f;

        [SettingPropertyFloatingInteger("{=KED_ilQjbM}One Handed Mace", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_R4NsT8}Chance attacker knocks down enemy with an one handed mace")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupOneHanded, GroupOrder = 2)]
        public float ChanceOneHandedMace { get; set; } = 0f;

        /// <summary>
        /// Dagger sits in the one-handed group, although Logic reads it from its own
        /// WeaponClass.Dagger.
        /// </summary>
        [SettingPropertyFloatingInteger("{=KED_IOLaKO}Dagger", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_ax4jSi}Chance attacker knocks down enemy with a dagger")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupOneHanded, GroupOrder = 2)]
        public float ChanceDagger { get; set; } = 0f;

        /// <summary>
        /// Two-handed entries use GroupOrder 3.
        /// </summary>
        [SettingPropertyFloatingInteger("{=KED_Pn5re8}Two Handed Sword", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_ZhFDbe}Chance attacker knocks down enemy with a two handed sword")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupTwoHanded, GroupOrder = 3)]
        public float ChanceTwoHandedSword { get; set; } = 0f;

        [SettingPropertyFloatingInteger("{=KED_MENbZF}Two Handed Polearm", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_rJB4Us}Chance attacker knocks down enemy with a two handed polearm")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupTwoHanded, GroupOrder = 3)]
        public float ChanceTwoHandedPolearm { get; set; } = 0f;

        [SettingPropertyFloatingInteger("{=KED_JELphN}Two Handed Axe", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_oyAjsc}Chance attacker knocks down enemy with a two handed axe")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupTwoHanded, GroupOrder = 3)]
        public float ChanceTwoHandedAxe { get; set; } = 0f;

        [SettingPropertyFloatingInteger("{=KED_AFo4gl}Two Handed Mace", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_0KZo4v}Chance attacker knocks down enemy with a two handed mace")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupTwoHanded, GroupOrder = 3)]
        public float ChanceTwoHandedMace { get; set; } = 0f;

        /// <summary>
        /// Throwing chances are picked purely by WeaponClass, unless the collision is an
        /// alternative attack.
        /// </summary>
        [SettingPropertyFloatingInteger("{=KED_Eq0wyF}Throwing Axe", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_LIbzH1}Chance attacker knocks down enemy with a throwing axe")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupThrowing, GroupOrder = 4)]
        public float ChanceThrowingAxe { get; set; } = 0f;

        [SettingPropertyFloatingInteger("{=KED_YP6o3n}Throwing Knife", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_1z05vU}Chance attacker knocks down enemy with a throwing knife")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupThrowing, GroupOrder = 4)]
        public float ChanceThrowingKnife { get; set; } = 0f;

        [SettingPropertyFloatingInteger("{=KED_0hxVEM}Javelin", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_TnkD9u}Chance attacker knocks down enemy with a javelin")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupThrowing, GroupOrder = 4)]
        public float ChanceJavelin { get; set; } = 0f;

        [SettingPropertyFloatingInteger("{=KED_kDxF9Y}Stone", 0, 1, "0 %", Order = 1, RequireRestart = false, HintText = "{=KED_iEficM}Chance attacker knocks down enemy with a stone")]
        [SettingPropertyGroup(groupKnockDownChances + "/" + groupThrowing, GroupOrder = 4)]
        public float ChanceStone { get; set; } = 0f;
    }
}
