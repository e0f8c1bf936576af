/*
 * Wraps an enum value with display text for lists. GetName uses reflection to read the
 * LocalizedDescriptionAttribute on the value's enum member, falling back to ToString(). It also
 * takes a group name when the attribute is the querable-property subclass. The constructor then
 * turns that group name into display text through a second LocalizedDescriptionAttribute, keyed
 * with a prefix and resolved against LocStrings.
 */
using System;
using System.Linq;
using BrameVel.Spider.Helper;
using System.ComponentModel;
namespace BrameVel.WinFormGui.Helpers
{
    public class EnumViewModel<T>
    {
        private string localizedDescription; 
        public string LocalizedDescription
        {
            get { return localizedDescription; }
        }
        private string localizedGroupName;
        public string LocalizedGroupName
        {
            get { return localizedGroupName; }
        }

        private T value;
        public T Value
        {
            get { return value; }
        }

        public EnumViewModel(T enumValue)
        {
            this.value = enumValue;
            string groupName;
            this.localizedDescription = GetName(enumValue, out groupName);
            // Holds the raw group name first; it is replaced just below only when a non-empty
            // group was found.
            this.localizedGroupName = groupName;

            if (!string.IsNullOrEmpty(groupName))
            {
                // For a group "X", the key becomes "CFQuerablePropertyGroup_X".
                string groupNameWithPrefix = "CFQuerablePropertyGroup_" + groupName;
                Type type = typeof(BrameVel.Spider.LocStrings);
                LocalizedDescriptionAttribute descriptionAttribute = new LocalizedDescriptionAttribute(groupNameWithPrefix, type);
                this.localizedGroupName = descriptionAttribute.Description;
            }
        }

        private static string GetName(T enumValue, out string groupName)
        {
            groupName = null;
            string stringValue = enumValue.ToString();
            
            Type type = typeof(T);
            // Looks up the member by its ToString text. A combined flags value such as "A, B"
            // matches no member, so it falls back to that text.
            System.Reflection.MemberInfo[] info = type.GetMember(stringValue);
            if (info != null && info.Count() == 1)
            {
                var attributes = info[0].GetCustomAttributes(typeof(LocalizedDescriptionAttribute), false);
                if (attributes != null && attributes.Count() == 1)
                {
                    LocalizedDescriptionAttribute descriptionAttribute = (LocalizedDescriptionAttribute)attributes[0];
                    string localizedDesc = descriptionAttribute.Description;

                    if (descriptionAttribute is QuerablePropertyLocalizedDescriptionAttribute)
                    {
                        // The group is taken before the description is checked, so it is kept even
                        // when the description below is blank.
                        groupName = (((QuerablePropertyLocalizedDescriptionAttribute)descriptionAttribute).PropertyGroup).ToString();
                    }
                    
                    // A null, empty or whitespace-only description falls back to the enum member's
                    // name.
                    if (localizedDesc != null && localizedDesc.Trim().Length > 0)
                    {
                        return localizedDesc;
                    }
                }
            }

            return stringValue;
        }
    }
}
