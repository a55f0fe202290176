using Csla;
using System;
using System.Text.RegularExpressions;

namespace EltaRia.BusinessLayer.EmailTemplates.Mapping
{
    public class PropertyMapper
    {
        private Object entity;

        #region Properties

        public Object Entity
        {
            get { return entity; }
            set { entity = value; }
        }
        #endregion

        /// <summary>
        /// Creates a mapper that fills template tokens from the properties
        /// of the given entity.
        /// </summary>
        /// <param name="entity"></param>
        public PropertyMapper(object entity)
        {
            this.entity = entity;
        }

        #region Methods
        /// <summary>
        /// Maps the BusinessLayer.EmailTemplate to the Entity specified by the constructor.
        /// It uses the special #?Entity_PropertyName?# markup to populate 
        /// the EmailTemplate's tokens.
        /// 
        /// Will leave anything not in the aforementioned format alone.
        /// </summary>
        public void MapTemplate(EmailTemplate template)
        {
            // Both Body and Subject are mapped, so tokens work in either.
            template.Body = MapContent(template.Body);
            template.Subject = MapContent(template.Subject);
        }

        /// <summary>
        /// Returns a string with content mapped by the PropertyMapper object. 
        /// 
        /// Usage:
        /// 
        /// [Code]
        ///     PropertyMapper map = new PropertyMapper(clientInfo);
        ///     string text = "#?ClientInfo_ContactFirstName?# #?ClientInfo_ContactLastName?#";
        ///     text = map.MapContent(text);
        /// [/Code]
        /// </summary>
        /// 
        /// <param name="content">Text with #?ClientInfo_ContactFirstName?# tags</param>
        /// <returns>The message string with markup substituted by the string output of the property.</returns>
        public string MapContent(string content)
        {
            // The lazy \S+? stops at the first "?#" and allows no whitespace, so
            // "#?ClientInfo_ContactFirstName?#" captures "ClientInfo_ContactFirstName" and a token
            // with a space is not matched.
            string pattern = @"#\?(?'property'\S+?)\?#";

            return Regex.Replace(content, pattern, RegexMatchEvaluation, RegexOptions.ExplicitCapture);
        }

        private string RegexMatchEvaluation(Match match)
        {
            string property = match.Groups["property"].Value;

            // A token without "_" keeps classItem empty, which never equals a type name, so such
            // tokens are returned unchanged.
            string classItem = string.Empty;
            if (property.Contains("_"))
            {
                // Only the first two parts are used: "A_B_C" gives class "A" and property "B".
                string[] splitted = property.Split("_".ToCharArray());
                classItem = splitted[0];
                property = splitted[1];
            }

            // Compared with the short runtime type name, without namespace.
            if (classItem == Entity.GetType().Name)
            {
                System.Reflection.PropertyInfo pInfo = Entity.GetType().GetProperty(property);
                // An unknown property leaves the token as written, not blank.
                if (pInfo == null)
                    return match.Value;
                
                object prop = pInfo.GetValue(Entity, null);
                // A null property value is replaced by an empty string rather than kept as the
                // token.
                if (prop != null)
                    return prop.ToString();
                else
                    return "";
            }
            else
            {
                return match.Value;
            }
        }
        #endregion
    }
}
