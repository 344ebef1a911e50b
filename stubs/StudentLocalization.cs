// Stand-in for the maker's localization library: the texts of a culture come from
// <folder>\<culture>.xml, <strings><string key="...">text</string></strings>; a key or a
// culture file that is missing gives the caller's default.

using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace StudentLocalization
{
    /// <summary>
    ///     Localized strings of one culture.
    /// </summary>
    public sealed class Localization
    {
        private string folder = string.Empty;
        private string culture = string.Empty;
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        /// <summary>
        ///     Sets the folder that holds the culture files.
        /// </summary>
        public void Init( string version, string folder )
        {
            this.folder = folder;
        }

        /// <summary>
        ///     The culture name; setting it loads that culture's strings.
        /// </summary>
        public string Culture
        {
            get { return culture; }
            set
            {
                culture = value;
                strings.Clear();
                string file = Path.Combine( folder, value + ".xml" );
                if ( !File.Exists( file ) )
                    return;

                var doc = new XmlDocument();
                doc.Load( file );
                foreach ( XmlElement element in doc.DocumentElement.GetElementsByTagName( "string" ) )
                    strings[element.GetAttribute( "key" )] = element.InnerText;
            }
        }

        /// <summary>
        ///     The text of the key, or the default when the culture has none.
        /// </summary>
        public string GetString( string key, string defaultText )
        {
            string text;
            return strings.TryGetValue( key, out text ) ? text : defaultText;
        }
    }
}
