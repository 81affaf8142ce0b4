using System;
using System.Collections.Generic;
using System.Reflection;

namespace PersistentLib
{
    /*
     * Provides utility classes to deal with enum descriptions.
     */

    /// <summary>
    /// Used to wrap enum field info with a description, value and caption (reflected using Fieldinfo)
    /// DO NOT INHERIT form this class add a second generic to the EnumFieldWrapper
    /// </summary>
    public class EnumFieldWrapper<T>
    {
        /// <summary>
        /// The field info (reflects the enum description)
        /// </summary>
        private FieldInfo info;
        public FieldInfo Info
        {
            get { return info; }
            set { info = value; }
        }

        public EnumFieldWrapper(FieldInfo info)
        {
            this.info = info;
        }

        /// <summary>
        /// The name of the enum field.
        /// </summary>
        public string Name
        {
            get { return Info.Name; }
        }

        /// <summary>
        /// The value of the enum field.
        /// </summary>
        public T Value
        {
            // Enum constants are static fields, so no instance is passed; the cast fails if T is
            // not the enum the field belongs to.
            get { return (T)Info.GetValue(null); }
        }

        /// <summary>
        /// A virtual for the EnumDescription so that it can be overridden
        /// A function called EnumDescription could not be overridden.
        /// </summary>
        private List<EnumDescriptionAttribute> enumdescriptions;
        public virtual List<EnumDescriptionAttribute> EnumDescriptions
        {
            get
            {
               
                if (enumdescriptions==null)
                {
                    // Reflection runs once per wrapper and the list is cached; an enum field with
                    // no attribute caches an empty list.
                    enumdescriptions = new List<EnumDescriptionAttribute>(Info.GetCustomAttributes(typeof(EnumDescriptionAttribute), true) as EnumDescriptionAttribute[]);
                }
                // An empty list is reported as null, so callers only need one null check.
                if (enumdescriptions != null && enumdescriptions.Count > 0)
                {
                    return enumdescriptions; 
                }
                return null;
             }
        }

        public virtual EnumDescriptionAttribute EnumDescription
        {
            get
            {
                // Only the first attribute is used when several are present.
                if (EnumDescriptions != null && EnumDescriptions.Count > 0)
                {
                    return EnumDescriptions[0];  
                }
                return null;
            }
        }



        /// <summary>
        /// A virtual for the decription so that it can be overridden
        /// To be overriden in the case that the enum is languagespecifc
        /// or similar
        /// A function called description could not be overridden.
        /// 
        /// Note the attribute description is used by default.
        /// If not used the name is used instead.
        /// </summary>
         private  string p_description;
         public virtual string Description
         {
             // Setting null restores the attribute or name fallback.
             set { p_description = value; }
             get
             {
                 // The order is explicit setter value, then attribute text, then field name, so a
                 // value3-style field with no attribute shows its name.
                 if (p_description != null) return p_description;
                 if (EnumDescription != null) return EnumDescription.Description;
                 return Name;

             }
         }

        

    }

    /// <summary>
    /// A wrapper for an enum that reflects the information of its simple fields
    /// and takes into account the custimisations in terms of attributes (mainly
    /// description) provided by the enum in question.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class EnumWrapper<T>
    {
        #region Constructs
        /// <summary>
        /// Sample enum with two described constants and one without, showing both description
        /// paths.
        /// </summary>
        public enum Test
        {
            [EnumDescription("The First One")]
            value1,
            [EnumDescription("The Second One")]
            value2,
            value3,
        }
        #endregion

        #region Variables

        /// <summary>
        /// A dictionary of field infos of the enum in question
        /// </summary>
        private Dictionary<string, EnumFieldWrapper<T>> fields = new Dictionary<string, EnumFieldWrapper<T>>();

        /// <summary>
        /// A List of field infos for the enum in question
        /// </summary>
        private List<EnumFieldWrapper<T>> values = new List<EnumFieldWrapper<T>>();

        #endregion

        #region Properties

        /// <summary>
        /// A virtual for the fields so that it can be overridden
        /// in instantiation
        /// </summary>
        public virtual Dictionary<string, EnumFieldWrapper<T>> Fields
        {
            get { return fields; }
        }

       
        /// <summary>
        /// A virtual for the values so that it can be overridden
        /// in instantiation
        /// </summary>
        public virtual List<EnumFieldWrapper<T>> Values
        {
            get { return values; } 
        }






    
        #endregion

        #region Constructs

        public EnumWrapper()
        {
            Type tenum = typeof(T);
            // When T is not an enum the wrapper stays empty rather than throwing.
            if (tenum.IsEnum)
            {

                // GetFields also returns the instance field value__ that holds the underlying
                // number; only literal fields are the named constants.
                FieldInfo[] allfields = tenum.GetFields();
                foreach (FieldInfo f in allfields)
                {
                    if (f.IsLiteral)
                    {
                         EnumFieldWrapper<T> def = new EnumFieldWrapper<T>(f);
                        // Fields gives lookup by name, while Values keeps the order in which
                        // reflection returned the constants; both share the same wrapper objects.
                        fields.Add(f.Name, def);
                        values.Add(def);
                    }
                }
            }
        }
        #endregion
    }
}
