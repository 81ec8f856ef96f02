/*
 * Adds XML reading to ImageElement, which is not supported and always throws.
 */
using System;

namespace Jalbeno.Framework.Document
{
    public partial class ImageElement
    {
        #region Input methods
        public void ReadXml(System.Xml.XmlReader reader)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
