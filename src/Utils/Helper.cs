using System;
using System.Xml;
using MCM.Abstractions.Settings.Base;
using KnockEmDown.Settings;

namespace KnockEmDown.Utils
{
    class Helper
    {
        public static KnockEmDownSettings settings;
        // One generator for every roll: generators created within the same clock tick would repeat the same roll.
        private static readonly Random random = new Random();
        /// <summary>
        /// Builds the startup text from this module's SubModule.xml; the Bannerlord part stays
        /// empty unless a DependedModule with Id Native is listed.
        /// </summary>
        public static string GetModName()
        {
            using (var xmlReader = XmlReader.Create($"../../Modules/{settings.FolderName}/SubModule.xml"))
            {
                xmlReader.ReadToFollowing("Name");
                xmlReader.MoveToFirstAttribute();
                string modName = xmlReader.Value;
                xmlReader.ReadToFollowing("Version");
                xmlReader.MoveToFirstAttribute();
                string version = xmlReader.Value;

                string bannerlordVersion = "";
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "DependedModule")
                    {
                        if (xmlReader.HasAttributes)
                        {
                            if (xmlReader.GetAttribute("Id") == "Native")
                                bannerlordVersion = xmlReader.GetAttribute("DependentVersion");
                        }
                    }
                }
                return modName + " " + version + " for Bannerlord " + bannerlordVersion;
            }
        }

        public static bool IsChanceGranted(float probability)
        {
            if (probability <= 0f) return false;
            // 1f becomes 100 and 0.5f becomes 50, compared against a roll from 1 to 100.
            probability = (float)Math.Round(probability*100); // whole percents, as the settings page shows them
            int roll = random.Next(1, 101); // from 1 to 100, both included
            if (roll <= probability) return true;
            return false;
        }
    }
}
