// Stand-in for the MCM settings menu mod, which no registry serves: the attributes that describe a settings page,
// and global settings loaded from the JSON file that MCM keeps for them. The menu itself, which alone reads the
// attributes, is not rebuilt.
using System;
using System.IO;
using Newtonsoft.Json;

namespace MCM.Abstractions.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SettingPropertyGroupAttribute : Attribute
    {
        public SettingPropertyGroupAttribute(string groupName)
        {
        }

        public int GroupOrder { get; set; }
    }
}

namespace MCM.Abstractions.Attributes.v2
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SettingPropertyBoolAttribute : Attribute
    {
        public SettingPropertyBoolAttribute(string displayName)
        {
        }

        public int Order { get; set; }
        public bool RequireRestart { get; set; }
        public string HintText { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SettingPropertyFloatingIntegerAttribute : Attribute
    {
        public SettingPropertyFloatingIntegerAttribute(string displayName, float minValue, float maxValue, string valueFormat)
        {
        }

        public int Order { get; set; }
        public bool RequireRestart { get; set; }
        public string HintText { get; set; }
    }
}

namespace MCM.Abstractions.Settings.Base
{
    public abstract class BaseSettings
    {
        public abstract string Id { get; }
        public abstract string DisplayName { get; }
        public abstract string FolderName { get; }
        public abstract string FormatType { get; }
    }
}

namespace MCM.Abstractions.Settings.Base.Global
{
    public abstract class GlobalSettings<T> : BaseSettings where T : GlobalSettings<T>, new()
    {
        private static T instance;

        /// <summary>
        /// One instance for the whole run, holding the values saved at
        /// &lt;documents&gt;/Mount and Blade II Bannerlord/Configs/ModSettings/Global/&lt;FolderName&gt;/&lt;Id&gt;.json,
        /// or the class's own defaults when there is no such file.
        /// </summary>
        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new T();
                    var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                        "Mount and Blade II Bannerlord", "Configs", "ModSettings", "Global", instance.FolderName, instance.Id + ".json");
                    if (File.Exists(path))
                    {
                        JsonConvert.PopulateObject(File.ReadAllText(path), instance);
                    }
                }
                return instance;
            }
        }
    }

    public abstract class AttributeGlobalSettings<T> : GlobalSettings<T> where T : GlobalSettings<T>, new()
    {
    }
}
