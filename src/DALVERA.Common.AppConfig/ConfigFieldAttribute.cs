using System;

namespace DALVERA.Common.AppConfig
{
    /// <summary>
    /// Decorate all config properties with this attribute
    /// </summary>
    /// <param name="Section"> A config section is simply a way of organizing the fields in the file </param>
    /// <param name="Category">  Config category is only used by the config utility (which is not implemented)  </param>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ConfigFieldAttribute : Attribute
    {
        /// <summary>
        /// Every overload stores the default as text, so callers parse it back with the type of the
        /// property it decorates.
        /// </summary>
        public string Section { get; private set; }
        public string Category { get; private set; }
        public string DefaultValue { get; private set; }
        public string Description { get; private set; }

        public ConfigFieldAttribute(string section, string category, string defaultValue, string description)
        {
            Section = section;
            Category = category;
            DefaultValue = defaultValue;
            Description = description;
        }

        //This ctor. is used when a category is not required
        public ConfigFieldAttribute(string section, string defaultValue, string description) : this(section, "", defaultValue, description)
        {
        }

        //This ctor allows us to pass an int literal as the default
        public ConfigFieldAttribute(string section, string category, int intDefaultValue, string description)
        {
            Section = section;
            Category = category;
            // The int is turned into its string form here, e.g. 5 * 60 becomes "300", which
            // ParseInt later reads back.
            DefaultValue = intDefaultValue.ToString();
            Description = description;
        }

        //This ctor allows us to pass an unsigned int literal as the default
        public ConfigFieldAttribute(string section, string category, uint uintDefaultValue, string description)
        {
            Section = section;
            Category = category;
            DefaultValue = uintDefaultValue.ToString();
            Description = description;
        }

        //This ctor allows us to pass a bool literal as the default
        public ConfigFieldAttribute(string section, string category, bool boolDefaultValue, string description)
        {
            Section = section;
            Category = category;
            // bool.ToString gives "True" or "False", which Boolean.TryParse accepts regardless of
            // case.
            DefaultValue = boolDefaultValue.ToString();
            Description = description;
        }
    }
}
