/*
 * Three attribute types for the property grid that store a resource key and, when the grid asks
 * for a category, description or display name, look up its text in the application's resources for
 * the resource culture. ResourceManager.GetString returns null for a key that has no resource
 * string.
 */
using System;
using System.ComponentModel;
using ThreeDML.UI.Controller;

namespace ImportFBXTool
{
    public class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string category)
            : base(category)
        {
        }

        /// <summary>
        /// CategoryAttribute calls this with the stored key; a null result leaves the key itself as
        /// the category text.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            return Properties.Resources.ResourceManager.GetString(value, Properties.Resources.Culture);
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedDescriptionAttribute(string description)
            : base(description)
        {
        }

        public override string Description
        {
            get
            {
                return Properties.Resources.ResourceManager.GetString(DescriptionValue, Properties.Resources.Culture);
            }
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizedDisplayNameAttribute(string displayName)
            : base(displayName)
        {
        }

        public override string DisplayName
        {
            get
            {
                return Properties.Resources.ResourceManager.GetString(base.DisplayName, Properties.Resources.Culture);
            }
        }

    }


}
